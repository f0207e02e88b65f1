/*
 * Each token request gets its own receiver from the factory and returns whatever result that
 * receiver's task completes with.
 */
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;
using Mobile.Infrastructure.CId;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleTokenProvider : IGoogleTokenProvider
    {
        private readonly IGoogleTokenReceiverFactory _receiverFactory;

        public GoogleTokenProvider(IGoogleTokenReceiverFactory receiverFactory)
        {
            _receiverFactory = receiverFactory;
        }

        public async Task<RequestExternalTokenResult> RequestToken()
        {
            // The await sits inside the using, so the receiver is disposed only after its task
            // finishes or throws.
            using (IGoogleTokenReceiver receiver = _receiverFactory.Create())
            {
                return await receiver.Task;
            }
        }
    }
}
