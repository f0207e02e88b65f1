// Stand-in for java.lang.Throwable (Java.Lang.Throwable).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Throwable : System.Exception, IJavaObject
    {
        private readonly Object _peer = new Object();

        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception cause) : base(message, cause)
        {
        }

        /// <summary>
        /// Both arguments are ignored, and Handle comes from a new counter-made peer instead of the
        /// given one.
        /// </summary>
        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public IntPtr Handle => _peer.Handle;

        public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e?.Message, e);

        public Throwable Cause => InnerException as Throwable;

        public virtual string LocalizedMessage => Message;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
