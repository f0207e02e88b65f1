/*
 * Non-exported broadcast receiver for alarms: logs the call, then hands the received intent to the
 * container's IAlarmHandler on the main thread once the application is initialized, which may be
 * after OnReceive has returned.
 */
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    [BroadcastReceiver(Exported = false)]
    public class AlarmReceiver : BroadcastReceiver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AlarmReceiver));

        public override void OnReceive(Context context, Intent intent)
        {
            _logger.Info(nameof(OnReceive));

            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() =>
            {
                Resolver.Instance.Resolve<IAlarmHandler>().Handle(intent);
            });
        }
    }
}
