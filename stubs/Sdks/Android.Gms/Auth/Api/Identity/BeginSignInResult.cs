// Stand-in for Play services' BeginSignInResult (never produced here: one-tap is not available).
using Android.App;

namespace Android.Gms.Auth.Api.Identity
{
    public sealed class BeginSignInResult : Java.Lang.Object
    {
        private BeginSignInResult()
        {
        }

        public PendingIntent PendingIntent => null;
    }
}
