namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// Gets an access token from Facebook sign-in.
    /// </summary>
    public interface IFacebookTokenProvider : IExternalTokenProvider
    {
    }
}
