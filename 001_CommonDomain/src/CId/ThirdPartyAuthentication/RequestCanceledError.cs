using Common.Domain.Connection;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// The user closed the sign-in provider's screen.
    /// </summary>
    public class RequestCanceledError : Error
    {
        public RequestCanceledError() : base("REQUEST_CANCELED")
        {
        }
    }
}
