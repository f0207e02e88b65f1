// Stand-in for Play services' GoogleSignInClient: its sign-in screen does not exist on this device.
using Android.Content;
using Sdks;

namespace Android.Gms.Auth.Api.SignIn
{
    public sealed class GoogleSignInClient : Java.Lang.Object
    {
        public const string SignInAction = "com.google.android.gms.auth.GOOGLE_SIGN_IN";

        internal GoogleSignInClient()
        {
        }

        public Intent SignInIntent => new Intent(SignInAction);

        public System.Threading.Tasks.Task SignOutAsync()
        {
            SdkLog.Write("GoogleSignIn", "sign out");
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
