/*
 * A list of chart options, each with a name and a selection flag.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionListViewModel
    {
        IReadOnlyList<IChartOptionViewModel> OptionsList { get; }
    }
}
