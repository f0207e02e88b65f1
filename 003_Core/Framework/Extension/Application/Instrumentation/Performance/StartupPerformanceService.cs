using System;
using System.Runtime.CompilerServices;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    /// <summary>
    /// Measures the app's start-up steps. Until <see cref="InitializeIfNeeded"/> is called it
    /// measures nothing.
    /// </summary>
    public sealed class StartupPerformanceService
    {
        private static StartupPerformanceService _instance;

        private StartupPerformanceService(IPerformanceMeasurer measurer)
        {
            Measurer = measurer;
        }

        public static StartupPerformanceService Instance => _instance ?? (_instance = new StartupPerformanceService(new DummyPerformanceMeasurer()));

        public IPerformanceMeasurer Measurer { get; }

        /// <summary>When the start-up began, or null before <see cref="Start"/>.</summary>
        public DateTime? StartedAt { get; private set; }

        /// <summary>Sets the measurer, unless one was set before.</summary>
        public static void InitializeIfNeeded(IPerformanceMeasurer measurer)
        {
            if (_instance == null || _instance.Measurer is DummyPerformanceMeasurer)
            {
                _instance = new StartupPerformanceService(measurer);
            }
        }

        public void Start()
        {
            StartedAt = DateTime.UtcNow;
        }

        public IDisposable Measure(
            [CallerMemberName] string name = null,
            PerformanceEventLevel level = PerformanceEventLevel.Normal,
            PerformanceEventKind kind = PerformanceEventKind.Default)
        {
            return Measurer.Measure(name, level, kind);
        }

        /// <summary>Runs the action inside a measure named after it.</summary>
        public void Measure(Action action, PerformanceEventLevel level = PerformanceEventLevel.Normal)
        {
            using (Measurer.Measure(action.Method.Name, level, PerformanceEventKind.Default))
            {
                action();
            }
        }
    }
}
