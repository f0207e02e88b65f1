// Stand-in for Play services' GoogleSignInOptions.
namespace Android.Gms.Auth.Api.SignIn
{
    public sealed class GoogleSignInOptions : Java.Lang.Object
    {
        private GoogleSignInOptions()
        {
        }

        public static GoogleSignInOptions DefaultSignIn { get; } = new GoogleSignInOptions();

        /// <summary>
        /// Ignores the given options and RequestEmail, unlike Play services.
        /// </summary>
        public sealed class Builder : Java.Lang.Object
        {
            public Builder(GoogleSignInOptions options)
            {
            }

            public Builder RequestEmail() => this;

            public GoogleSignInOptions Build() => new GoogleSignInOptions();
        }
    }
}
