/*
 * Maps a Facebook SDK exception to a connection error when its message contains the offline marker
 * text. Otherwise it returns a plain Error carrying the exception's message.
 */
using Common.Domain.Connection;
using Xamarin.Facebook;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
{
    public static class FacebookExceptionToErrorTranslator
    {
        private const string ConnectionErrorText = "net::ERR_INTERNET_DISCONNECTED";

        public static Error Translate(FacebookException facebookException)
        {
            return facebookException.Message.Contains(ConnectionErrorText) ? (Error)new OauthConnectionError() : new Error(facebookException.Message);
        }
    }
}
