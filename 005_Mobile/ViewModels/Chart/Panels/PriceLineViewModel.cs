using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// A horizontal price line of a panel (ask, bid, or the crosshair's price); no price hides it.
    /// </summary>
    public sealed class PriceLineViewModel : ViewModelBase, IPriceLineViewModel, IPriceLineViewModelWrapper
    {
        private double? _price;

        public PriceLineViewModel(IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
        }

        public double? Price
        {
            get => _price;
            set => SetProperty(ref _price, value);
        }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel ColorsViewModel { get; }

        public IPriceLineViewModel UIThreadPriceLineViewModel => this;
    }
}
