using Common.Domain.Promises;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// An auth token for a trader account, or why none was given.
    /// </summary>
    public class CIdAuthTokenResult : PromiseResult
    {
        public CIdAuthTokenResult(string authToken) : base(true)
        {
            AuthToken = authToken;
        }

        public CIdAuthTokenResult(CIdAuthTokenRequestError error) : base(false)
        {
            Error = error;
        }

        public string AuthToken { get; }

        public CIdAuthTokenRequestError? Error { get; }
    }
}
