/*
 * Contract of one measure's details page: its row, its own and inner times as text, whether it has
 * inner measures, its ancestor chain and its inner rows.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureDetailsViewModel : INavigatableViewModel
    {
        IPerformanceMeasureViewModel MeasureViewModel { get; }

        string OwnTimeFormatted { get; }

        string InnerMeasuresTimeFormatted { get; }

        bool HasInnerMeasures { get; }

        string Backtrace { get; }

        IReadOnlyList<IPerformanceMeasureViewModel> InnerMeasureViewModels { get; }
    }
}
