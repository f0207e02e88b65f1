using System;

namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// Raised when the device's network connectivity may have changed.
    /// </summary>
    public interface IConnectivityInvalidatedEventSource
    {
        event Action Invalidated;
    }
}
