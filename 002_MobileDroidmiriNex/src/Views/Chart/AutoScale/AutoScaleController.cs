using System;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
    /// <summary>
    /// Keeps an auto-scaled panel fitted to the prices of its visible bars whenever the visible bars change.
    /// Does nothing while the panel is scaled by hand.
    /// </summary>
    public sealed class AutoScaleController : IDisposable
    {
        private readonly IPanelViewModel _panelViewModel;

        public AutoScaleController(IPanelViewModel panelViewModel)
        {
            _panelViewModel = panelViewModel;
            _panelViewModel.ChartContext.ViewPort.Changed += OnViewPortChanged;
        }

        public void Dispose()
        {
            _panelViewModel.ChartContext.ViewPort.Changed -= OnViewPortChanged;
        }

        private void OnViewPortChanged(ViewPortFields fields)
        {
            if (_panelViewModel.ScaleMode == ScaleMode.Auto)
            {
                _panelViewModel.ScaleToFit();
            }
        }
    }
}
