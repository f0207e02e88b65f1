/*
 * Records named timing measures as a tree: each Measure call becomes a child of the measure
 * current in the calling async flow, or a root when there is none. The current measure lives in an
 * AsyncLocal, so awaited code below a measure nests under it. Disposing the returned handle
 * completes the measure and restores its parent, so handles must be disposed innermost first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Framework.Extension.Disposables;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    /// <summary>
    /// Keeps every measure, nested by the flow of control (the current measure follows awaits).
    /// </summary>
    public sealed class PerformanceMeasurer : IPerformanceMeasurer
    {
        /// <summary>
        /// A value set inside an async method flows into the code it calls but never back out to
        /// its caller.
        /// </summary>
        private readonly AsyncLocal<PerformanceMeasure> _current = new AsyncLocal<PerformanceMeasure>();
        private readonly List<PerformanceMeasure> _measures = new List<PerformanceMeasure>();

        public IReadOnlyList<PerformanceMeasure> Measures
        {
            get
            {
                lock (_measures)
                {
                    return _measures.ToArray();
                }
            }
        }

        public IDisposable Measure(string name, PerformanceEventLevel level, PerformanceEventKind kind)
        {
            PerformanceMeasure parent = _current.Value;
            var measure = new PerformanceMeasure(name, level, kind, parent);
            if (parent == null)
            {
                lock (_measures)
                {
                    _measures.Add(measure);
                }
            }
            else
            {
                parent.AddChild(measure);
            }

            _current.Value = measure;
            return new RelayDisposable(() =>
            {
                measure.Complete();
                _current.Value = parent;
            });
        }
    }
}
