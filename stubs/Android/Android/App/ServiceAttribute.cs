// Stand-in for the Xamarin.Android [Service] manifest attribute.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }

        public bool Exported { get; set; }
    }
}
