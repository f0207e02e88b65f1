// Stand-in for Play services' GoogleSignIn: no account is ever signed in here.
using Android.Content;
using Android.Gms.Common.Apis;
using Task = Android.Gms.Tasks.Task;

namespace Android.Gms.Auth.Api.SignIn
{
    public static class GoogleSignIn
    {
        public static GoogleSignInClient GetClient(Context context, GoogleSignInOptions options) => new GoogleSignInClient();

        public static Task GetSignedInAccountFromIntent(Intent data) => Task.Failed(new ApiException(GoogleSignInStatusCodes.SignInCancelled));
    }
}
