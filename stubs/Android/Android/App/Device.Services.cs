// The stand-in device's services: one running instance per service class, created, started and destroyed on the main thread.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public static partial class Device
    {
        private static readonly Dictionary<Type, Service> _runningServices = new Dictionary<Type, Service>();
        private static int _startId;

        internal static ComponentName StartService(Intent intent)
        {
            var type = intent.ComponentType;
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
