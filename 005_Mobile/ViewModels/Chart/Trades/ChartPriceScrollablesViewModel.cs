using System.Collections.ObjectModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// The positions, orders and alerts drawn on a chart at their prices, the one drawn on top, and the warning shown
    /// when there are more than the chart can draw.
    /// </summary>
    public sealed class ChartPriceScrollablesViewModel : ViewModelBase, IChartPriceScrollablesViewModel, IChartPriceScrollablesMainThreadViewModel
    {
        private const int MaxItems = 100;
        private IChartPriceScrollableViewModel _topItem;

        public ChartPriceScrollablesViewModel()
        {
            Items.CollectionChanged += (s, e) => RaisePropertyChanged(nameof(IsWarningImageVisible));
            ShowLimitWarningDialogCommand = new MobileCommand(() => { }, () => IsWarningImageVisible);
        }

        public IChartPriceScrollablesMainThreadViewModel MainThreadViewModel => this;

        public ObservableCollection<IChartPriceScrollableViewModel> Items { get; } = new ObservableCollection<IChartPriceScrollableViewModel>();

        public IChartPriceScrollableViewModel TopItem
        {
            get => _topItem;
            set => SetProperty(ref _topItem, value);
        }

        public bool IsWarningImageVisible => Items.Count > MaxItems;

        public IMobileCommand ShowLimitWarningDialogCommand { get; }
    }
}
