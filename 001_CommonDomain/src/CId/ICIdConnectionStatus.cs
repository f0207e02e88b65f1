/*
 * Current connection state, a nullable last disconnect reason and a manual-disconnect flag.
 */
using Common.Domain.Connection;

namespace Common.Domain.CId
{
    public interface ICIdConnectionStatus
    {
        CIdMainConnectionState State { get; }

        DisconnectReason? DisconnectReason { get; }
        bool IsDisconnectedManually { get; }
    }
}
