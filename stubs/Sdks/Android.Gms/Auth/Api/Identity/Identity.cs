// Stand-in for Play services' Identity: one-tap sign-in answers "not available", so callers fall back.
using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using Sdks;
using Task = Android.Gms.Tasks.Task;

namespace Android.Gms.Auth.Api.Identity
{
    public static class Identity
    {
        public static ISignInClient GetSignInClient(Activity activity) => new UnavailableSignInClient();

        private sealed class UnavailableSignInClient : Java.Lang.Object, ISignInClient
        {
            public Task BeginSignIn(BeginSignInRequest request)
            {
                SdkLog.Write("GoogleSignIn", "one-tap sign-in: Play services not available");
                return Task.Failed(new ApiException(CommonStatusCodes.Canceled));
            }

            /// <summary>
            /// Throws ApiException with status Canceled for any intent, where Play services returns
            /// the credential that a successful intent carries.
            /// </summary>
            public SignInCredential GetSignInCredentialFromIntent(Intent data) => throw new ApiException(CommonStatusCodes.Canceled);

            public Task SignOut() => Task.Completed(null);
        }
    }
}
