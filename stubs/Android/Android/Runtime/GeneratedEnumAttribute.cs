// Stand-in for Android.Runtime.GeneratedEnumAttribute (Xamarin.Android).
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
