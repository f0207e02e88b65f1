// Stand-in for Play services' GoogleSignInAccount (never produced here: sign-in is not available).
using Android.Accounts;

namespace Android.Gms.Auth.Api.SignIn
{
    public sealed class GoogleSignInAccount : Java.Lang.Object
    {
        private GoogleSignInAccount()
        {
        }

        public Account Account => null;
    }
}
