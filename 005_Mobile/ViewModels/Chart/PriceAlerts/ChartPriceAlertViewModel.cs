using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// A price alert drawn on the chart at its price, told where its view is drawn; it shows its details while it is the one
    /// on top.
    /// </summary>
    public sealed class ChartPriceAlertViewModel : ViewModelBase, IChartPriceAlertViewModel, IChartPriceScrollableViewModel, IBoundsViewModel
    {
        private bool _isExpanded;
        private Bounds _bounds;

        public ChartPriceAlertViewModel(IPriceAlert alert, IPanelContext panelContext)
        {
            Alert = alert;
            PanelContext = panelContext;
        }

        public IPriceAlert Alert { get; }

        public IPanelContext PanelContext { get; }

        public double Price => (double)Alert.Price;

        public ConditionType ConditionType => Alert.ConditionType;

        public QuoteType QuoteType => Alert.QuoteType;

        public Bounds Bounds
        {
            get => _bounds;
            set => SetProperty(ref _bounds, value);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }
    }
}
