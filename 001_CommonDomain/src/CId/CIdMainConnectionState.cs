/*
 * Connection progress from Disconnected at 0 through Authenticating to Authenticated.
 */
namespace Common.Domain.CId
{
    public enum CIdMainConnectionState
    {
        Disconnected,
        Authenticating,
        Authenticated
    }
}
