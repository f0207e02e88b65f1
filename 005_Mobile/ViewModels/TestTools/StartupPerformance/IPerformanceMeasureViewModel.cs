/*
 * Read-only row for one start-up measure: name, kind, level with child count, formatted duration,
 * thread text and a details command.
 */
using Core.Framework.Extension.Application.Instrumentation.Performance;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>
    /// One start-up measure as a row.
    /// </summary>
    public interface IPerformanceMeasureViewModel
    {
        string Title { get; }

        PerformanceEventKind Kind { get; }

        string LevelWithChildren { get; }

        string TotalElapsedTimeFormatted { get; }

        string Thread { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
