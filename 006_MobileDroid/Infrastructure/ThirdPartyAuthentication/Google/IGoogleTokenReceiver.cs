using System;
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// One Google sign-in on the device; <see cref="Task"/> ends with the token or the error.
    /// </summary>
    public interface IGoogleTokenReceiver : IDisposable
    {
        Task<RequestExternalTokenResult> Task { get; }
    }
}
