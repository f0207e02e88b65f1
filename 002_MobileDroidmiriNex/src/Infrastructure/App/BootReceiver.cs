/*
 * Receives the boot-completed broadcast and only writes a log entry naming the handler, starting
 * no work of its own.
 */
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    [BroadcastReceiver(Exported = false)]
    [IntentFilter(new[] {Intent.ActionBootCompleted})]
    public class BootReceiver : BroadcastReceiver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BootReceiver));

        public override void OnReceive(Context context, Intent intent)
        {
            _logger.Info(nameof(OnReceive));
        }
    }
}
