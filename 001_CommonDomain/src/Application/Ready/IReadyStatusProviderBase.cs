/*
 * Minimal readiness contract: an IsReady flag and an IsReadyChanged event.
 */
using System;

namespace Common.Domain.Application.Ready
{
    public interface IReadyStatusProviderBase
    {
        bool IsReady { get; }

        event Action IsReadyChanged;
    }
}
