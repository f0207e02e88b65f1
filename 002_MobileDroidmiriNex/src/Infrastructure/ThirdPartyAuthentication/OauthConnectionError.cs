/*
 * A ConnectionError for OAuth connection failures, carrying the localized connection error string
 * as its message.
 */
using Common.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication
{
    public class OauthConnectionError : ConnectionError
    {
        public OauthConnectionError() : base(MobileStrings.ConnectionError)
        {

        }
    }
}
