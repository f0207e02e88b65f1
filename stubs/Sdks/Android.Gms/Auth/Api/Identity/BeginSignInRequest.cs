// Stand-in for Play services' one-tap BeginSignInRequest and its builders.
namespace Android.Gms.Auth.Api.Identity
{
    /// <summary>
    /// Its builders ignore every value set, so built requests carry no options, unlike Play
    /// services, which keeps them.
    /// </summary>
    public sealed class BeginSignInRequest : Java.Lang.Object
    {
        private BeginSignInRequest()
        {
        }

        public static Builder InvokeBuilder() => new Builder();

        public sealed class Builder : Java.Lang.Object
        {
            public Builder SetGoogleIdTokenRequestOptions(GoogleIdTokenRequestOptions options) => this;

            public Builder SetAutoSelectEnabled(bool enabled) => this;

            public BeginSignInRequest Build() => new BeginSignInRequest();
        }

        public sealed class GoogleIdTokenRequestOptions : Java.Lang.Object
        {
            private GoogleIdTokenRequestOptions()
            {
            }

            public static Builder InvokeBuilder() => new Builder();

            public sealed class Builder : Java.Lang.Object
            {
                public Builder SetSupported(bool supported) => this;

                public Builder SetServerClientId(string serverClientId) => this;

                public GoogleIdTokenRequestOptions Build() => new GoogleIdTokenRequestOptions();
            }
        }
    }
}
