/*
 * Reads the period straight from the selection service and only relays its change as a
 * PropertyChanged of ChartFramePeriod. The zoom passes through to the chart context. Dispose must
 * run to unhook the service's event; until then the service keeps this view model alive.
 */
using System;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// The chart's period (following the period picked for charts) and zoom, as the panels bind them.
    /// </summary>
    public sealed class ChartContextViewModel : ViewModelBase, IChartContextViewModel, IDisposable
    {
        private readonly IChartFramePeriodSelectionService _periodSelection;
        private readonly ChartContext _chartContext;

        public ChartContextViewModel(ChartContext chartContext, IChartFramePeriodSelectionService periodSelection)
        {
            _chartContext = chartContext;
            _periodSelection = periodSelection;
            _periodSelection.Selected += OnPeriodSelected;
        }

        public ChartFramePeriod ChartFramePeriod => _periodSelection.Current;

        public IZoomParameters ZoomParameters
        {
            get => _chartContext.ZoomParameters;
            set
            {
                // The change is raised even when the context ignores the value because it is null
                // or the same instance.
                _chartContext.ZoomParameters = value;
                RaisePropertyChanged();
            }
        }

        public void Dispose()
        {
            _periodSelection.Selected -= OnPeriodSelected;
        }

        private void OnPeriodSelected(ChartFramePeriod period)
        {
            RaisePropertyChanged(nameof(ChartFramePeriod));
        }
    }
}
