using Common.Domain.Connection;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// Google sign-in failed with a Play services status code.
    /// </summary>
    public class GoogleApiError : Error
    {
        public GoogleApiError(int statusCode) : base("GOOGLE_API_ERROR")
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }
}
