/*
 * Requests an external token asynchronously and returns a typed result.
 */
using System.Threading.Tasks;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    public interface IExternalTokenProvider
    {
        Task<RequestExternalTokenResult> RequestToken();
    }
}
