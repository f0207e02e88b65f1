/*
 * Causes that can be recorded for the end of a connection.
 */
namespace Common.Domain.Connection
{
    public enum DisconnectReason
    {
        Manually,
        ConnectionLost,
        SessionExpired,
        LoggedOut,
        Error
    }
}
