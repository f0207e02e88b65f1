/*
 * Connection with Connect and Disconnect, events for each, and request sending as promises or
 * tasks. Disconnect defaults to a manual reason. RegisterCallback subscribes a handler for one
 * event type and returns an IDisposable. UnregisterCallback removes the same delegate instead, and
 * handlers receive the event and a string.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using System;

namespace Common.Domain.CId
{
    public interface ICIdConnection : IRequestAsPromiseSender, IRequestAsTaskSender, IReadyStatusProvider, IDisposable
    {
        event Action Connected;
        event Action<DisconnectReason> Disconnected;

        void Connect();

        void Disconnect(DisconnectReason disconnectReason = DisconnectReason.Manually);

        IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler);

        void UnregisterCallback<TEvent>(Action<TEvent, string> handler);

        IServerRequest SendRequest(object request);
    }
}
