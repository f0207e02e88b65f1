// Stand-in for Android.Runtime.AndroidEnvironment (Xamarin.Android): reports exceptions thrown on the main looper.
using System;

namespace Android.Runtime
{
    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void RaiseUnhandled(Exception exception)
        {
            var args = new RaiseThrowableEventArgs(exception);
            UnhandledExceptionRaiser?.Invoke(null, args);
            if (!args.Handled)
            {
                // An exception no subscriber marks as handled is only printed here, and the looper
                // goes on; on a device it crashes the app.
                Console.Error.WriteLine($"FATAL EXCEPTION: main{System.Environment.NewLine}{exception}");
            }
        }
    }
}
