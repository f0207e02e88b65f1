// The stand-in device's links: an intent without a class goes to the activity whose manifest VIEW filter takes its data (scheme and host),
// and an activity the manifest launches singleTop or singleTask gets a new intent when it is already running.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public static partial class Device
    {
        private static readonly List<(string Name, string LaunchMode, (string Scheme, string Host)[] ViewData)> _manifestActivities =
            new List<(string, string, (string, string)[])>();

        /// <summary>Opens the link as another app (a browser, a message) does: starts the activity that takes it, or hands it to the running one.</summary>
        public static bool OpenLink(string url)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)).AddFlags(ActivityFlags.NewTask);
            var handled = ResolveActivity(intent);
            Invoke(() => StartActivity(intent, null, -1));
            return handled;
        }

        private static void ReadManifestActivities(XElement application)
        {
            _manifestActivities.Clear();
            foreach (var activity in application?.Elements("activity") ?? Enumerable.Empty<XElement>())
            {
                var viewData = activity.Elements("intent-filter")
                    .Where(f => f.Elements("action").Any(a => AndroidAttribute(a, "name") == Intent.ActionView))
                    .SelectMany(f => f.Elements("data"))
                    .Select(d => (AndroidAttribute(d, "scheme"), AndroidAttribute(d, "host")))
                    .ToArray();
                _manifestActivities.Add((AndroidAttribute(activity, "name"), AndroidAttribute(activity, "launchMode"), viewData));
            }
        }

        private static string AndroidAttribute(XElement element, string name) =>
            element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;

        /// <summary>Gives an intent without a class the activity whose VIEW filter takes its data; false when none does.</summary>
        private static bool ResolveActivity(Intent intent)
        {
            if (intent.ComponentType == null && intent.Action == Intent.ActionView && intent.Data != null)
            {
                var name = _manifestActivities.FirstOrDefault(a => a.ViewData.Any(d =>
                    string.Equals(d.Scheme, intent.Data.Scheme, StringComparison.OrdinalIgnoreCase)
                    && (d.Host == null || string.Equals(d.Host, intent.Data.Authority, StringComparison.OrdinalIgnoreCase)))).Name;
                intent.ComponentType = name == null ? null : LayoutInflater.FindType(name);
            }

            return intent.ComponentType != null;
        }

        private static bool LaunchesSingle(Type activityType) =>
            _manifestActivities.Any(a => a.Name == activityType.FullName && (a.LaunchMode == "singleTop" || a.LaunchMode == "singleTask"));
    }
}
