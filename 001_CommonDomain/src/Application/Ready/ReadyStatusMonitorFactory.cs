/*
 * Gives a new ReadyStatusMonitor over the given providers on each call; disposing it detaches it
 * from them.
 */
using Core.Container.Attributes;

namespace Common.Domain.Application.Ready
{
    [Export(InstanceKind.SingleInstance, typeof(IReadyStatusMonitorFactory))]
    public class ReadyStatusMonitorFactory : IReadyStatusMonitorFactory
    {
        public IReadyStatusMonitor Create(params IReadyStatusProvider[] providers)
        {
            return new ReadyStatusMonitor(providers);
        }
    }
}
