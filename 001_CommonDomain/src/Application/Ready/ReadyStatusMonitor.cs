/*
 * A ReadyStatusWrapper that can be disposed; Dispose unhooks it from its providers' change events.
 */
namespace Common.Domain.Application.Ready
{
    public sealed class ReadyStatusMonitor : ReadyStatusWrapper, IReadyStatusMonitor
    {
        public ReadyStatusMonitor(params IReadyStatusProvider[] providers) : base(providers)
        {
        }

        public void Dispose()
        {
            DetachFromProviders();
        }
    }
}
