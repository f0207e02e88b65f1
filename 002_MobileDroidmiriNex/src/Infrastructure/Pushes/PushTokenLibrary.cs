/*
 * Reports push token support as ready only when Google Play Services was available at construction
 * time. Readiness is read once and is not updated later, and the base status provider is created
 * for the non-UI thread kind.
 */
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Firebase.Iid;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    public class PushTokenLibrary : ReadyStatusProviderBase, IPushTokenLibrary
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PushTokenLibrary");

        public PushTokenLibrary(IGooglePlayServicesAvailabilityService googlePlayServicesAvailabilityService) :
            base(ThreadKind.NonUI)
        {
            IsReady = googlePlayServicesAvailabilityService.IsAvailable;
            _logger.Info($"{nameof(PushTokenLibrary)} isReady = {IsReady}");
        }
    }
}
