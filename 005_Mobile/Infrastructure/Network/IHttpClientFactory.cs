namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// Makes the HTTP clients of the app, configured for the platform.
    /// </summary>
    public interface IHttpClientFactory
    {
    }
}
