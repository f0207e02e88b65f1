using Common.Domain.Application.Ready;

namespace Mobile.Infrastructure.Pushes
{
    /// <summary>
    /// Ready when the platform's push library can hand out a token.
    /// </summary>
    public interface IPushTokenLibrary : IReadyStatusProvider
    {
    }
}
