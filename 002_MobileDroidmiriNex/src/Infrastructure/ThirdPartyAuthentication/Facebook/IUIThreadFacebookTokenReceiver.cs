/*
 * Exposes a task that completes with the result of an external Facebook token request.
 */
namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook;

using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;

public interface IUIThreadFacebookTokenReceiver
{
    Task<RequestExternalTokenResult> Task { get; }
}
