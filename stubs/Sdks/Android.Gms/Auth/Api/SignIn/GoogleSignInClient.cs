// Stand-in for Play services' GoogleSignInClient: its sign-in screen answers "cancelled".
using Android.App;
using Android.Content;
using Sdks;

namespace Android.Gms.Auth.Api.SignIn
{
    public sealed class GoogleSignInClient : Java.Lang.Object
    {
        internal GoogleSignInClient()
        {
        }

        public Intent SignInIntent => new Intent(Application.Context, typeof(Internal.SignInHubActivity));

        /// <summary>
        /// Only logs here, while Play services also clears the signed-in account.
        /// </summary>
        public System.Threading.Tasks.Task SignOutAsync()
        {
            SdkLog.Write("GoogleSignIn", "sign out");
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
