// Stand-in for android.util.Log: writes "<priority>/<tag>: message" lines to standard output.
using System;

namespace Android.Util
{
    public static class Log
    {
        private static readonly object _lock = new object();

        public static int Verbose(string tag, string msg) => WriteLine(LogPriority.Verbose, tag, msg);

        public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);

        public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);

        public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);

        public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);

        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            var line = $"{"??VDIWEA"[(int)priority]}/{tag}: {msg}";
            lock (_lock)
            {
                Console.Out.WriteLine(line);
            }

            // Returns the character count of the formatted line, not the byte count Android's Log
            // returns.
            return line.Length;
        }
    }
}
