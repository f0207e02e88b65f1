using Common.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Infrastructure.CId
{
    /// <summary>
    /// Signs in with Google on the platform and hands back the Google token.
    /// </summary>
    public interface IGoogleTokenProvider : IExternalTokenProvider
    {
    }
}
