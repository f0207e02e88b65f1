namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready when every watched provider is ready.
    /// </summary>
    public interface IReadyStatusMonitor : IReadyStatusProviderExtended, IReadyMonitorProvider, System.IDisposable
    {
    }
}
