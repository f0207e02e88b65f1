// Stand-in for the Xamarin.Android [BroadcastReceiver] manifest attribute.
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }

        public bool Exported { get; set; }
    }
}
