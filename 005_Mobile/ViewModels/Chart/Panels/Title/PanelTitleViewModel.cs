using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>
    /// The title row of a panel: its name (e.g. the symbol and period) and the values shown beside it.
    /// </summary>
    public sealed class PanelTitleViewModel : ViewModelBase, IPanelTitleViewModel
    {
        private string _title;

        public PanelTitleViewModel(string title, IChartColorsViewModel colorsViewModel)
        {
            _title = title;
            ColorsViewModel = colorsViewModel;
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public IChartColorsViewModel ColorsViewModel { get; }

        public IReadOnlyList<IPanelValueViewModel> Values { get; } = Array.Empty<IPanelValueViewModel>();
    }
}
