/*
 * A panel title as bound: its text, the chart colours and the values shown beside it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelTitleViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        IReadOnlyList<IPanelValueViewModel> Values { get; }
    }
}
