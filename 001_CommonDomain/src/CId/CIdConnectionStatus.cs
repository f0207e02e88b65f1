/*
 * Holds the identity session's current state and the reason it last ended, written only through
 * Set.
 */
using Common.Domain.Connection;

namespace Common.Domain.CId
{
    /// <summary>
    /// The identity connection's state, kept by the connection manager.
    /// </summary>
    public class CIdConnectionStatus : ICIdConnectionStatus
    {
        public CIdMainConnectionState State { get; private set; }

        public DisconnectReason? DisconnectReason { get; private set; }

        public bool IsDisconnectedManually => State == CIdMainConnectionState.Disconnected && DisconnectReason == Connection.DisconnectReason.Manually;

        /// <summary>
        /// Always overwrites the reason, so moving to Authenticating or Authenticated clears it to
        /// null.
        /// </summary>
        public void Set(CIdMainConnectionState state, DisconnectReason? disconnectReason = null)
        {
            State = state;
            DisconnectReason = disconnectReason;
        }
    }
}
