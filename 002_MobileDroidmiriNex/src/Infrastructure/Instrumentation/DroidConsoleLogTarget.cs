/*
 * Console log target that writes each rendered message to Android logcat at Info priority, tagged
 * with the logger name. Messages are split by ChunksUpto using the 400-character limit and a
 * newline separator.
 */
using Android.Util;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidConsoleLogTarget : IConsoleLogEventsTarget
    {
        /// <summary>
        /// Each chunk becomes its own logcat entry, so long messages appear as several consecutive
        /// lines.
        /// </summary>
        private const int AndroidMaxLogLineLength = 400;

        public void OnLogEvent(RenderedLogEvent newLogEvent)
        {
            foreach (var chunk in newLogEvent.FormattedMessage.ChunksUpto(AndroidMaxLogLineLength, '\n'))
                Log.WriteLine(LogPriority.Info, newLogEvent.LogEvent.LoggerName, chunk);
        }
    }
}
