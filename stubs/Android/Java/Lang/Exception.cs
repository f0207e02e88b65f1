// Stand-in for java.lang.Exception (Java.Lang.Exception).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        /// <summary>
        /// This stub takes any System.Exception as the cause, while the binding's constructor takes
        /// a Java.Lang.Throwable.
        /// </summary>
        public Exception(string message, System.Exception cause) : base(message, cause)
        {
        }

        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
