/*
 * A console logger for Android that also copies each line to logcat at debug priority under the
 * "DroidApplication" tag, but only when the build configuration enables test tools. A strategy
 * class creates one such logger for each requested name.
 */
using Android.Util;
using Common.Domain.Application;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Configuration;

namespace Mobile.Droid.miriNex.Logs
{
    public class DroidConsoleLogger : ConsoleLogger
    {
        public DroidConsoleLogger(string name)
            : base(name)
        {
        }

        protected override void WriteLine(string severity, string message)
        {
            // Console output is always written; the logcat copy is added on top of it.
            base.WriteLine(severity, message);
            WriteToLogcatIfNeeded(severity, message);
        }

        private void WriteToLogcatIfNeeded(string severity, string message)
        {
            // The build configuration instance must implement IShowDevelopmentFeatures, or this
            // cast throws.
            if (!((IShowDevelopmentFeatures) DroidBuildConfiguration.Instance)
                .ShowTestTools)
                return;

            var formattedMessage = GetOutputMessage(severity, message);

            Log.WriteLine(LogPriority.Debug, "DroidApplication", formattedMessage);
        }
    }

    public class DroidDummyLoggerCreationStrategy : ILoggerCreationStrategy
    {
        public ILogger GetLoggerWithName(string name)
        {
            return new DroidConsoleLogger(name);
        }
    }
}
