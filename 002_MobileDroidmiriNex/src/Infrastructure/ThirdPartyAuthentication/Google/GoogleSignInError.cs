/*
 * Wraps a Google sign-in failure as an Error. The message is either the text
 * GoogleSignInStatusCodes gives for a status code, or a caller-supplied string.
 */
using Android.Gms.Auth.Api.SignIn;
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleSignInError : Error
    {
        public GoogleSignInError(int statusCode) : base(GoogleSignInStatusCodes.GetStatusCodeString(statusCode))
        {
        }

        public GoogleSignInError(string error) : base(error)
        {
        }
    }
}
