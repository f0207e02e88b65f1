/*
 * Exposes the current network state and an event when it changes.
 */
using System;

namespace Common.Domain.Network
{
    public interface INetworkStateProvider
    {
        NetworkState NetworkState { get; }

        event Action NetworkStateChanged;
    }
}
