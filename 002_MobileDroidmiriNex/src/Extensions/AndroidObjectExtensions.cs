/*
 * Reports whether an object is a Java-bound wrapper whose native handle is already zero, logging a
 * warning with its type name when so; null and non-Java objects return false.
 */
using Android.Runtime;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AndroidObjectExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AndroidObjectExtensions));

        public static bool IsDisposedByAndroid(this object? target)
        {
            if (target is IJavaObject javaTarget && javaTarget.Handle == System.IntPtr.Zero)
            {
                _logger.Warn("Weak Target has been GCed by Android " + javaTarget.GetType().Name);
                return true;
            }

            return false;
        }
    }
}
