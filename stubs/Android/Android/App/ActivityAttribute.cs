// Stand-in for the Xamarin.Android [Activity] manifest attribute.
using System;

namespace Android.App
{
    /// <summary>
    /// Any target, repeatable here; Xamarin's attribute is allowed once per class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public string Theme { get; set; }

        public bool Exported { get; set; }

        public Android.Content.PM.LaunchMode LaunchMode { get; set; }

        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }
}
