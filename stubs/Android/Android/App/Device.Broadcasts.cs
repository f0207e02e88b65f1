// The stand-in device's broadcasts: an explicit intent goes to its receiver class; an action goes to every receiver whose [IntentFilter] names it.
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public static partial class Device
    {
        /// <summary>Broadcasts a system action (e.g. Intent.ActionBootCompleted) to the app's receivers that filter for it.</summary>
        public static int Broadcast(string action)
        {
            var receivers = LayoutInflater.SafeTypes(Application.GetType().Assembly)
                .Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).OfType<IntentFilterAttribute>().Any(f => f.Actions.Contains(action)))
                .ToArray();
            Invoke(() =>
            {
                foreach (var type in receivers)
                {
                    ((BroadcastReceiver)Create(type)).OnReceive(Application, new Intent(action));
                }
            });
            return receivers.Length;
        }

        internal static void SendBroadcast(Intent intent)
        {
            if (intent.ComponentType != null && typeof(BroadcastReceiver).IsAssignableFrom(intent.ComponentType))
            {
                MainHandler.Post(() => ((BroadcastReceiver)Create(intent.ComponentType)).OnReceive(Application, intent));
            }
        }
    }
}
