/*
 * Opens a named section on the installed ISystemTrace and returns a disposable that ends it;
 * depending on the mode, it also times the block and logs the milliseconds. All Measure overloads
 * funnel into the Func<string> one, which builds the name only when tracing or logging will
 * happen. Initialize sets the trace, and until it is called only logging modes do anything.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.ViewModels.TestTools.Performance
{
    /// <summary>
    /// Wraps a block in a system trace section; some modes also log how long it took.
    /// </summary>
    public static class SystemTrace
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SystemTrace));
        private static ISystemTrace _trace;

        public static void Initialize(ISystemTrace trace)
        {
            _trace = trace;
        }

        public static IDisposable Measure(SystemTraceLoggingMode performanceMeasurementMode = SystemTraceLoggingMode.ToTrace,
                                          [CallerMemberName] string memberName = "",
                                          [CallerFilePath] string filePath = "")
        {
            // Example: called from Load in a file named HomeViewModel.cs, the name is
            // HomeViewModel.Load.
            return Measure(() => $"{Path.GetFileNameWithoutExtension(filePath)}.{memberName}", performanceMeasurementMode);
        }

        public static IDisposable Measure(string className, string memberName,
                                          SystemTraceLoggingMode performanceMeasurementMode = SystemTraceLoggingMode.ToTrace)
        {
            return Measure(() => $"{className}.{memberName}", performanceMeasurementMode);
        }

        public static IDisposable Measure(Func<string> nameFactory,
                                          SystemTraceLoggingMode LOGGING_MODE = SystemTraceLoggingMode.ToTrace)
        {
            // Read once into a local, so the section ends on the same trace it began on even if
            // Initialize runs meanwhile.
            ISystemTrace trace = _trace;
            // ToTrace never logs; ONLY_ON_DEBUG logs only with a debugger attached; any other mode
            // always logs.
            bool logs = LOGGING_MODE != SystemTraceLoggingMode.ToTrace
                        && (LOGGING_MODE != SystemTraceLoggingMode.ONLY_ON_DEBUG || Debugger.IsAttached);
            if (trace == null && !logs)
            {
                // The shared empty section disposes to nothing, and the name factory is never
                // called.
                return Section.Empty;
            }

            string name = nameFactory();
            trace?.BeginSection(name);
            return new Section(trace, logs ? name : null);
        }

        private sealed class Section : IDisposable
        {
            public static readonly Section Empty = new Section(null, null);

            private readonly string _loggedName;
            private readonly Stopwatch _stopwatch;
            private ISystemTrace _trace;

            public Section(ISystemTrace trace, string loggedName)
            {
                _trace = trace;
                _loggedName = loggedName;
                _stopwatch = loggedName != null ? Stopwatch.StartNew() : null;
            }

            public void Dispose()
            {
                _trace?.EndSection();
                // Cleared so a second Dispose does not end the section again.
                _trace = null;
                if (_stopwatch != null)
                {
                    _logger.Info($"{_loggedName} took {_stopwatch.ElapsedMilliseconds} ms");
                }
            }
        }
    }
}
