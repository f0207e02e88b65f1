using Common.Domain.Connection;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// A token from an external sign-in provider, or the error that stopped it.
    /// </summary>
    public class RequestExternalTokenResult
    {
        public RequestExternalTokenResult(bool succeed, string token, Error error = null)
        {
            Succeed = succeed;
            Token = token;
            Error = error;
        }

        public bool Succeed { get; }

        public string Token { get; }

        public Error Error { get; }
    }
}
