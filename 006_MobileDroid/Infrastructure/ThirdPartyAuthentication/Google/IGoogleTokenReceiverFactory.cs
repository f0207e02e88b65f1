/*
 * Creates a receiver whose task GoogleTokenProvider awaits for the token result.
 */
namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    public interface IGoogleTokenReceiverFactory
    {
        /// <summary>Starts a Google sign-in.</summary>
        IGoogleTokenReceiver Create();
    }
}
