namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Makes the loggers that <see cref="LoggerFactory"/> hands out write somewhere.
    /// </summary>
    public interface ILoggerCreationStrategy
    {
        ILogger GetLoggerWithName(string name);
    }
}
