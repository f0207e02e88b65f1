// Stand-in for Play services' one-tap SignInClient.
using Android.Content;
using Task = Android.Gms.Tasks.Task;

namespace Android.Gms.Auth.Api.Identity
{
    public interface ISignInClient : System.IDisposable
    {
        Task BeginSignIn(BeginSignInRequest request);

        SignInCredential GetSignInCredentialFromIntent(Intent data);

        Task SignOut();
    }
}
