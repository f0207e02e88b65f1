/*
 * Builds an IReadyStatusMonitor over any number of providers passed as params.
 */
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Application.Ready
{
    public interface IReadyStatusMonitorFactory
    {
        IReadyStatusMonitor Create(params IReadyStatusProvider[] providers);
    }
}
