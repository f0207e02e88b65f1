/*
 * Holds one timed measure within a tree of measures. The stopwatch starts when the object is
 * created and Complete stops it, so Duration grows until then and stays fixed afterwards. Children
 * are added under a lock and read as a snapshot copy, so a reader can enumerate them while others
 * are being added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    /// <summary>
    /// One measured piece of work, with the measures started inside it.
    /// </summary>
    public sealed class PerformanceMeasure
    {
        private readonly List<PerformanceMeasure> _children = new List<PerformanceMeasure>();
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        internal PerformanceMeasure(string name, PerformanceEventLevel level, PerformanceEventKind kind, PerformanceMeasure parent)
        {
            Name = name;
            Level = level;
            Kind = kind;
            Parent = parent;
            // UTC wall-clock start, used for ordering; the duration comes from the stopwatch,
            // which clock changes do not affect.
            StartedAt = DateTime.UtcNow;
        }

        public string Name { get; }

        public PerformanceEventLevel Level { get; }

        public PerformanceEventKind Kind { get; }

        public PerformanceMeasure Parent { get; }

        public DateTime StartedAt { get; }

        public bool IsCompleted => !_stopwatch.IsRunning;

        /// <summary>The time so far while running, the whole time once completed.</summary>
        public TimeSpan Duration => _stopwatch.Elapsed;

        public IReadOnlyList<PerformanceMeasure> Children
        {
            get
            {
                lock (_children)
                {
                    return _children.ToArray();
                }
            }
        }

        internal void AddChild(PerformanceMeasure child)
        {
            lock (_children)
            {
                _children.Add(child);
            }
        }

        /// <summary>
        /// Calling this again has no further effect, because Stop on a stopped stopwatch does
        /// nothing.
        /// </summary>
        internal void Complete()
        {
            _stopwatch.Stop();
        }
    }
}
