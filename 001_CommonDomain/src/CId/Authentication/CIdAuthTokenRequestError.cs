/*
 * Reasons an auth token request fails. Unknown is 0 and the default.
 */
namespace Common.Domain.CId.Authentication
{
    public enum CIdAuthTokenRequestError
    {
        Unknown,
        Timeout,
        AuthenticationFailure,
        TraderAccountNotFound,
        CServerIsNotReachable,
    }
}
