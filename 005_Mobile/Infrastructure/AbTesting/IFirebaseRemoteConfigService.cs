namespace Mobile.Infrastructure.AbTesting
{
    /// <summary>
    /// A/B test values from the remote configuration.
    /// </summary>
    public interface IFirebaseRemoteConfigService
    {
        string GetStringValue(string key);

        /// <summary>Starts fetching and activating the remote values; does not wait for them.</summary>
        void FetchConfigAsync();
    }
}
