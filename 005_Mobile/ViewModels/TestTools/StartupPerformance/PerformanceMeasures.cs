/*
 * Static helpers over the start-up measures tree: Roots reads the service's measurer on every
 * access, All walks the tree depth-first, and the rest compute times, backtraces and a text log.
 * OwnTime depends on InnerTime, and FullLog renders each root recursively through Append.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>
    /// Reads the start-up measures of <see cref="StartupPerformanceService"/>.
    /// </summary>
    public static class PerformanceMeasures
    {
        public static IReadOnlyList<PerformanceMeasure> Roots => StartupPerformanceService.Instance.Measurer.Measures;

        /// <summary>Every measure, each before its inner ones.</summary>
        public static IEnumerable<PerformanceMeasure> All => Roots.SelectMany(Flatten);

        public static TimeSpan OwnTime(PerformanceMeasure measure)
        {
            // Example: 10 ms with children summing to 12 ms would be negative, so zero is
            // returned; with no children, own time equals duration.
            TimeSpan own = measure.Duration - InnerTime(measure);
            return own < TimeSpan.Zero ? TimeSpan.Zero : own;
        }

        public static TimeSpan InnerTime(PerformanceMeasure measure)
        {
            // Sums direct children only; no children gives zero.
            return TimeSpan.FromTicks(measure.Children.Sum(c => c.Duration.Ticks));
        }

        /// <summary>
        /// Example: 1234.56 ms becomes "1234.6 ms".
        /// </summary>
        public static string Format(TimeSpan time) => $"{time.TotalMilliseconds:0.0} ms";

        public static string Backtrace(PerformanceMeasure measure)
        {
            var names = new List<string>();
            // Walks up through Parent until null, so the text starts with this measure and ends
            // with its root.
            for (PerformanceMeasure m = measure; m != null; m = m.Parent)
            {
                names.Add(m.Name);
            }

            return string.Join("\n", names);
        }

        public static string FullLog()
        {
            var log = new StringBuilder();
            DateTime? startedAt = StartupPerformanceService.Instance.StartedAt;
            log.AppendLine(startedAt.HasValue ? $"Start-up began {startedAt.Value:HH:mm:ss.fff} UTC" : "Start-up not begun");
            foreach (PerformanceMeasure root in Roots)
            {
                Append(log, root, 0);
            }

            return log.ToString();
        }

        private static void Append(StringBuilder log, PerformanceMeasure measure, int depth)
        {
            // Two spaces per depth; an incomplete measure gives a line like "Load [Normal] 12.5 ms
            // (own 2.5 ms) running".
            log.Append(' ', depth * 2)
                .AppendLine($"{measure.Name} [{measure.Level}] {Format(measure.Duration)} (own {Format(OwnTime(measure))}){(measure.IsCompleted ? "" : " running")}");
            foreach (PerformanceMeasure child in measure.Children)
            {
                Append(log, child, depth + 1);
            }
        }

        private static IEnumerable<PerformanceMeasure> Flatten(PerformanceMeasure measure)
        {
            return new[] { measure }.Concat(measure.Children.SelectMany(Flatten));
        }
    }
}
