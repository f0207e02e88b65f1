/*
 * Turns one crosshair model into what a single panel shows. The constructor subscribes to the
 * model's Updated event. Each update recomputes this panel's price line value and the crosshair's
 * time in user time, then raises change notifications for DateTime and IsActive. Dispose removes
 * the subscription; until it runs, the model keeps this view model reachable through the event.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>
    /// One crosshair (prime or measure) as a panel shows it: the time line on every panel while it is shown, the
    /// price line and label only on the panel it was placed on.
    /// </summary>
    public sealed class CrosshairPanelViewModel : ViewModelBase, ICrosshairPanelViewModel, ICrosshairDateTimeViewModel, IDisposable
    {
        private readonly CrosshairModel _model;
        private readonly IPanelContext _panelContext;
        private readonly PriceLineViewModel _priceLine;

        public CrosshairPanelViewModel(CrosshairModel model, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            _model = model;
            _panelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            _priceLine = new PriceLineViewModel(panelContext, colorsViewModel);
            _model.Updated += OnUpdated;
        }

        public IChartContext ChartContext => _panelContext.ChartContext;

        public IChartColorsViewModel ColorsViewModel { get; }

        public bool IsActive => _model.IsActive;

        public ICrosshairDateTimeViewModel DateTimeViewModel => this;

        public DateTime? DateTime { get; private set; }

        public IPriceLineViewModel UIThreadPriceLineViewModel => _priceLine;

        public void Dispose()
        {
            _model.Updated -= OnUpdated;
        }

        private void OnUpdated()
        {
            // The price stays null on every panel except the one whose id matches the model's
            // panel, and on all panels while inactive.
            _priceLine.Price = _model.IsActive && _model.PanelId == _panelContext.PanelId ? _model.Price : (double?)null;
            // A negative bar index gives no time even while the crosshair is active; otherwise the
            // index is turned into a user-time bar open time.
            DateTime = _model.IsActive && _model.XIndex >= 0 ? ChartContext.DateTimeTransformationCalculator.GetUserDateTimeByIndex(_model.XIndex) : (DateTime?)null;
            RaisePropertyChanged(nameof(DateTime));
            // IsActive is read straight from the model, so it is raised on every update rather
            // than only when it flips.
            RaisePropertyChanged(nameof(IsActive));
        }
    }
}
