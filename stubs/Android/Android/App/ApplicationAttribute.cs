// Stand-in for the Xamarin.Android [Application] manifest attribute.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Theme { get; set; }
    }
}
