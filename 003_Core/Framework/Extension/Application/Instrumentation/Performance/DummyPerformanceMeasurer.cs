/*
 * Measurer that records nothing: the measure list is always empty, and Measure ignores its
 * arguments and returns a new disposable on each call, so callers can still wrap their work in
 * using.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Disposables;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    /// <summary>
    /// Measures nothing; used when the test tools are off.
    /// </summary>
    public sealed class DummyPerformanceMeasurer : IPerformanceMeasurer
    {
        public IReadOnlyList<PerformanceMeasure> Measures { get; } = Array.Empty<PerformanceMeasure>();

        public IDisposable Measure(string name, PerformanceEventLevel level, PerformanceEventKind kind)
        {
            return new RelayDisposable(null);
        }
    }
}
