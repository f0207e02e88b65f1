/*
 * Exposes the ready status providers being monitored, as an enumerable.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Application.Ready
{
    public interface IReadyMonitorProvider
    {
        [SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "Api")]
        IEnumerable<IReadyStatusProvider> GetReadyMonitors();
    }
}
