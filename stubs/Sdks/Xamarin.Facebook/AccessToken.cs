// Stand-in for Facebook's AccessToken: no one is signed in here, so there is no current token.
namespace Xamarin.Facebook
{
    public sealed class AccessToken : Java.Lang.Object
    {
        private AccessToken()
        {
        }

        public static AccessToken CurrentAccessToken => null;

        public string Token => null;

        public bool IsExpired => true;
    }
}
