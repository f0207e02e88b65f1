// Stand-in for java.lang.Object (Java.Lang.Object): a managed object with a fake, unique handle.
using System;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        private static long _lastHandle;

        /// <summary>
        /// Handles here come from a process-wide counter and point at no Java object, whereas the
        /// real class holds a JNI reference.
        /// </summary>
        public Object()
        {
            Handle = new IntPtr(Interlocked.Increment(ref _lastHandle));
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle == IntPtr.Zero ? new IntPtr(Interlocked.Increment(ref _lastHandle)) : handle;
        }

        public IntPtr Handle { get; private set; }

        public Java.Interop.JniObjectReference PeerReference => new Java.Interop.JniObjectReference(Handle);

        public void Dispose()
        {
            if (Handle == IntPtr.Zero)
            {
                return;
            }

            Dispose(true);
            Handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static implicit operator Object(int value) => new Integer(value);

        public static implicit operator Object(long value) => new Long(value);

        public static implicit operator Object(bool value) => new Boolean(value);

        public static implicit operator Object(Object[] value) => value == null ? null : new Java.Util.ArrayList(value);

        public static explicit operator string(Object value) => value?.ToString();
    }
}
