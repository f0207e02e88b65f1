// Stand-in for Android.Runtime.PreserveAttribute (Xamarin.Android linker hint).
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }
}
