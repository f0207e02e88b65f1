/*
 * Setting Alert loads its price. Setting Price afterwards sends the new price to the price alert
 * service with the alert's own condition kept. MaxDigitsAfterDot and PriceStep come from the
 * panel's scale precision.
 */
using System;
using Common.Domain.CId.EmailAlerts;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// The sheet that moves the price alert selected on the chart: a price typed or stepped (by the chart's last digit)
    /// is the alert's new price, with its condition kept.
    /// </summary>
    public sealed class ChartEditPriceAlertSheetViewModel : ViewModelBase, IChartEditPriceAlertSheetViewModel
    {
        private readonly IPriceAlertService _priceAlertService;
        private readonly IPanelContext _panelContext;
        private IPriceAlert _alert;
        private decimal? _price;

        public ChartEditPriceAlertSheetViewModel(IChartColorsViewModel colorsViewModel, IPriceAlertService priceAlertService, IPanelContext panelContext)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _priceAlertService = priceAlertService;
            _panelContext = panelContext;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IPriceAlert Alert
        {
            get => _alert;
            set
            {
                _alert = value;
                // SetProperty writes the field directly, so loading an alert's price raises Price
                // but never sends an update.
                SetProperty(ref _price, value?.Price, nameof(Price));
            }
        }

        public decimal? Price
        {
            get => _price;
            set
            {
                // An update is sent only when the value changed, an alert is set, the price is
                // above zero and it differs from the alert's price; the task is not awaited.
                if (SetProperty(ref _price, value) && _alert != null && value > 0 && value != _alert.Price)
                {
                    _ = _priceAlertService.UpdatePriceAlertAsync(_alert, value.Value, _alert.ConditionType, PublicCancellationToken.None);
                }
            }
        }

        /// <summary>
        /// Falls back to 5 digits without a precision source.
        /// </summary>
        public int MaxDigitsAfterDot => _panelContext.ScalePrecisionValueSource?.Value ?? 5;

        /// <summary>
        /// One unit of the last digit: 5 digits give 0.00001.
        /// </summary>
        public decimal PriceStep => 1m / (decimal)Math.Pow(10, MaxDigitsAfterDot);
    }
}
