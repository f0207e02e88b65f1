// The stand-in device's services: one running instance per service class, created, started and destroyed on the main thread;
// an intent without a class goes to the service whose [IntentFilter] names its action.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public static partial class Device
    {
        private static readonly Dictionary<Type, Service> _runningServices = new Dictionary<Type, Service>();
        private static int _startId;

        /// <summary>Hands the intent to the app's service that filters for its action, as a system service does (Firebase with a push message); false when none does.</summary>
        public static bool DeliverToService(Intent intent)
        {
            var started = false;
            Invoke(() => started = StartService(intent) != null);
            return started;
        }

        internal static ComponentName StartService(Intent intent)
        {
            var type = intent.ComponentType ?? LayoutInflater.SafeTypes(Application.GetType().Assembly).FirstOrDefault(t =>
                typeof(Service).IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).OfType<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
            if (type == null || !typeof(Service).IsAssignableFrom(type))
            {
                return null;
            }

            MainHandler.Post(() =>
            {
                if (!_runningServices.TryGetValue(type, out var service))
                {
                    service = _runningServices[type] = (Service)Create(type);
                    service.Attach(new DeviceContext());
                    service.OnCreate();
                }

                service.OnStartCommand(intent, 0, ++_startId);
            });
            return new ComponentName(PackageName, type.FullName);
        }

        internal static bool StopService(Type type)
        {
            if (type == null || !_runningServices.TryGetValue(type, out var service))
            {
                return false;
            }

            _runningServices.Remove(type);
            service.OnDestroy();
            return true;
        }
    }
}
