/*
 * Row for one measure whose text properties read the measure on every access, so a running measure
 * shows new values when rebound; the details command hands the measure to the given callback.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public sealed class PerformanceMeasureViewModel : IPerformanceMeasureViewModel
    {
        public PerformanceMeasureViewModel(PerformanceMeasure measure, Action<PerformanceMeasure> showDetails)
        {
            Measure = measure;
            // Captures the measure, not the row, so the callback builds its own row.
            ShowDetailsCommand = new MobileCommand(() => showDetails(measure));
        }

        public PerformanceMeasure Measure { get; }

        public string Title => Measure.Name;

        public PerformanceEventKind Kind => Measure.Kind;

        /// <summary>
        /// Example: level Normal with three children reads "Normal (3 inner)".
        /// </summary>
        public string LevelWithChildren => $"{Measure.Level} ({Measure.Children.Count} inner)";

        public string TotalElapsedTimeFormatted => PerformanceMeasures.Format(Measure.Duration);

        /// <summary>The measurer records no thread, so the row says so.</summary>
        public string Thread => "not recorded";

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
