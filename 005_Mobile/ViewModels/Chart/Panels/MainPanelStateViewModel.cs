using System;
using Common.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// The main panel's state shown around the bars: whether bars are loading, how they are plotted, the button
    /// scrolling back to the latest bar, and the warning about server requests left unanswered (none are tracked
    /// here, so it stays hidden and its command disabled).
    /// </summary>
    public sealed class MainPanelStateViewModel : ViewModelBase, ILoadingStatusViewModel, IPlotTypeViewModel, IScrollToDefaultPositionViewModel,
                                                   IChartHangingRequestsWarningsViewModel, IChartHangingRequestsWarningsMainThreadViewModel
    {
        private bool _isLoading;
        private ChartPlotType _plotType = ChartPlotType.CandleSticks;
        private ScrollToDefaultPositionKind _scrollToDefaultPositionKind = ScrollToDefaultPositionKind.Initial;

        public MainPanelStateViewModel(Action scrollToTheEnd)
        {
            ScrollToTheEndCommand = new MobileCommand(() =>
            {
                scrollToTheEnd();
                ScrollToDefaultPositionKind = ScrollToDefaultPositionKind.AfterChartOpening;
            });
            ShowHangingRequestsDialogCommand = new MobileCommand(() => { }, () => HasHangingRequests);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public ChartPlotType PlotType
        {
            get => _plotType;
            set => SetProperty(ref _plotType, value);
        }

        public IMobileCommand ScrollToTheEndCommand { get; }

        public ScrollToDefaultPositionKind ScrollToDefaultPositionKind
        {
            get => _scrollToDefaultPositionKind;
            set => SetProperty(ref _scrollToDefaultPositionKind, value);
        }

        public IChartHangingRequestsWarningsMainThreadViewModel MainThreadViewModel => this;

        public bool HasHangingRequests => false;

        public IMobileCommand ShowHangingRequestsDialogCommand { get; }
    }
}
