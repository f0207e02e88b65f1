using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// Outcome of signing in with login and password.
    /// </summary>
    public class CIdCredentialsAuthenticationResult : ServerResult
    {
        public CIdCredentialsAuthenticationResult()
        {
        }

        public CIdCredentialsAuthenticationResult(Error error) : base(error)
        {
        }
    }
}
