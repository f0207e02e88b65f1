using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// Outcome of signing in with a Google, Facebook or Apple token.
    /// </summary>
    public class CIdExternalTokenAuthenticationResult : ServerResult
    {
        public CIdExternalTokenAuthenticationResult()
        {
        }

        public CIdExternalTokenAuthenticationResult(Error error) : base(error)
        {
        }
    }
}
