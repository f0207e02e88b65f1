// Stand-in for Play services' SignInCredential (never produced here: one-tap is not available).
namespace Android.Gms.Auth.Api.Identity
{
    public sealed class SignInCredential : Java.Lang.Object
    {
        private SignInCredential()
        {
        }

        public string Id => null;
    }
}
