// Stand-in for Android.Runtime.IJavaObject (Xamarin.Android).
using System;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
