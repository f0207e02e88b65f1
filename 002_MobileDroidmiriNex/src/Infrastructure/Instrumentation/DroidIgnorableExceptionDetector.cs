/*
 * Treats an exception as ignorable only when it is a Java RuntimeException whose string form
 * contains "No WebView installed"; any other exception, and null, gives false.
 */
using System;
using OSRuntimeException = Java.Lang.RuntimeException;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidIgnorableExceptionDetector
    {
        public static bool IsExceptionIgnorable(Exception exception) =>
            IsExpectedWebViewException(exception);

        private static bool IsExpectedWebViewException(Exception exception) =>
            exception is OSRuntimeException osRuntimeException &&
            osRuntimeException.ToString().Contains("No WebView installed");
    }
}
