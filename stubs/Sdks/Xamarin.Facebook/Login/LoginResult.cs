// Stand-in for Facebook's LoginResult (never produced here: Facebook login answers cancelled).
namespace Xamarin.Facebook.Login
{
    public sealed class LoginResult : Java.Lang.Object
    {
        private LoginResult()
        {
        }

        public AccessToken AccessToken => null;
    }
}
