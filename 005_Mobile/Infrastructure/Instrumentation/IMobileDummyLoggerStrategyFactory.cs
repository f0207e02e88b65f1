using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// The platform's plain logging, used until the full log service is configured.
    /// </summary>
    public interface IMobileDummyLoggerStrategyFactory
    {
        ILoggerCreationStrategy Create();
    }
}
