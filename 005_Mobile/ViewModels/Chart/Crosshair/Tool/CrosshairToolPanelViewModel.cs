/*
 * Builds the crosshair views of one panel from the chart context's crosshair tool model. It
 * creates one CrosshairPanelViewModel for the prime crosshair and one for the measure crosshair,
 * and each follows its own model. This class listens only to the measure model, to announce
 * IsMeasureActive. Dispose must be called: it unsubscribes and disposes both children, which would
 * otherwise stay attached to the tool model's events.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    /// <summary>
    /// The crosshairs of one panel: the prime one, and the measure one that is active once placed.
    /// </summary>
    public sealed class CrosshairToolPanelViewModel : ViewModelBase, ICrosshairToolPanelViewModel, IDisposable
    {
        private readonly CrosshairToolModel _tool;
        private readonly CrosshairPanelViewModel _prime;
        private readonly CrosshairPanelViewModel _measure;

        public CrosshairToolPanelViewModel(IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            _tool = panelContext.ChartContext.CrosshairToolModel;
            _prime = new CrosshairPanelViewModel(_tool.Prime, panelContext, colorsViewModel);
            _measure = new CrosshairPanelViewModel(_tool.Measure, panelContext, colorsViewModel);
            // Only the measure model is watched here, because IsMeasureActive is the only value
            // this class computes from it.
            _tool.Measure.Updated += OnMeasureUpdated;
        }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel ColorsViewModel { get; }

        public bool IsMeasureActive => _tool.Measure.IsActive;

        public ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel => _prime;

        public ICrosshairPanelViewModel MeasureCrosshairPanelViewModel => _measure;

        public void Dispose()
        {
            _tool.Measure.Updated -= OnMeasureUpdated;
            _prime.Dispose();
            _measure.Dispose();
        }

        private void OnMeasureUpdated()
        {
            RaisePropertyChanged(nameof(IsMeasureActive));
        }
    }
}
