using System;
using System.Diagnostics;

namespace Core.Framework.Extension.Instrumentation
{
    /// <summary>
    /// Time since the process started its app code, for logs and start-up reports.
    /// </summary>
    public sealed class TimeFromStartService
    {
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public static TimeFromStartService Instance { get; } = new TimeFromStartService();

        public TimeSpan Elapsed => _stopwatch.Elapsed;

        /// <summary>Starts counting; later calls keep the first start.</summary>
        public void Start()
        {
            if (!_stopwatch.IsRunning)
            {
                _stopwatch.Start();
            }
        }
    }
}
