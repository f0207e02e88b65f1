/*
 * An Error with a fixed message, used when the main activity cannot be obtained.
 */
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class MainActivityAbsentError : Error
    {
        public MainActivityAbsentError() : base("Cannot get Main Activity")
        {
        }
    }
}
