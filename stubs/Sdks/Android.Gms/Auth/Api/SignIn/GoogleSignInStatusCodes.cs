// Stand-in for Play services' GoogleSignInStatusCodes.
using Android.Gms.Common.Apis;

namespace Android.Gms.Auth.Api.SignIn
{
    public sealed class GoogleSignInStatusCodes : CommonStatusCodes
    {
        public const int SignInFailed = 12500;
        public const int SignInCancelled = 12501;
        public const int SignInCurrentlyInProgress = 12502;

        public static new string GetStatusCodeString(int statusCode)
        {
            switch (statusCode)
            {
                case SignInFailed: return "A non-recoverable sign in failure occurred";
                case SignInCancelled: return "Sign in action cancelled";
                case SignInCurrentlyInProgress: return "Sign-in in progress";
                default: return CommonStatusCodes.GetStatusCodeString(statusCode);
            }
        }
    }
}
