// Stand-in for the Xamarin.Android [IntentFilter] manifest attribute.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        /// <summary>
        /// Only actions and categories are kept here, unlike Xamarin.Android's attribute, which
        /// also takes data and other settings.
        /// </summary>
        public string[] Actions { get; }

        public string[] Categories { get; set; }
    }
}
