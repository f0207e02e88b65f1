/*
 * Declares a non-exported Android service whose start requests are only logged; the keep-alive
 * logic starts and stops it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive
{
    [Service(Exported = false)]
    public class KeepAliveAndroidService : Service
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KeepAliveAndroidService));

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            _logger.Info(nameof(OnStartCommand));
            // With NotSticky, the system does not recreate the service after killing it until it
            // is started again.
            return StartCommandResult.NotSticky;
        }

        /// <summary>
        /// Returning null means clients cannot bind, so the service is used only through start
        /// requests.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}
