using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// Outcome of signing in with an auth token.
    /// </summary>
    public class CIdTokenAuthenticationResult : ServerResult
    {
        public CIdTokenAuthenticationResult()
        {
        }

        public CIdTokenAuthenticationResult(Error error) : base(error)
        {
        }
    }
}
