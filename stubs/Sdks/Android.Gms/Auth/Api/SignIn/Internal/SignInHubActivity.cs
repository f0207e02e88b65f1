// Stand-in for Play services' sign-in screen: without Play services it answers "cancelled" at once.
using Android.App;
using Android.OS;
using Sdks;

namespace Android.Gms.Auth.Api.SignIn.Internal
{
    public class SignInHubActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SdkLog.Write("GoogleSignIn", "sign-in screen: Play services not available, cancelled");
            new Handler(Looper.MainLooper).Post(() =>
            {
                SetResult(Result.Canceled);
                Finish();
            });
        }
    }
}
