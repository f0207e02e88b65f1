/*
 * Drives a paged tutorial over the slides from ChartTutorialSlideViewModelListFactory, with the
 * selected slide as its only state; the current index is recomputed from it with IndexOf on every
 * read. Every property the buttons bind to derives from that index, so the slide setter raises
 * notifications for all of them. Leaving through either button first reports an analytics event
 * and then calls the close callback.
 */
using System;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Pages through the chart tutorial: Previous and Next move between slides, the last slide turns Next and Skip
    /// into Done; Skip or Done ends the tutorial through <paramref name="close"/>.
    /// </summary>
    public sealed class ChartTutorialViewModel : ViewModelBase
    {
        private readonly IAnalyticService _analyticService;
        private readonly Action _close;
        private readonly UIThreadCollection<ITabViewModel> _items;
        private readonly MobileCommand _previousCommand;
        private ITabViewModel _selectedChartTutorialSlideViewModel;

        public ChartTutorialViewModel(IAnalyticService analyticService, Action close)
        {
            _analyticService = analyticService;
            _close = close;
            _items = new UIThreadCollection<ITabViewModel>(ChartTutorialSlideViewModelListFactory.Create());
            // Starts on the first slide; the factory always returns four, so element 0 exists.
            _selectedChartTutorialSlideViewModel = _items[0];
            // Previous is disabled on the first slide through its can-execute check, which the
            // slide setter refreshes.
            _previousCommand = new MobileCommand(() => Move(-1), () => SelectedIndex > 0);
            NextOrDoneCommand = new MobileCommand(NextOrDone);
            SkipOrDoneCommand = new MobileCommand(SkipOrDone);
        }

        public IUIThreadCollection<ITabViewModel> Items => _items;

        public ITabViewModel SelectedChartTutorialSlideViewModel
        {
            get => _selectedChartTutorialSlideViewModel;
            set
            {
                // Null is ignored and keeps the current slide; an unchanged slide returns early
                // and raises nothing.
                if (value == null || !SetProperty(ref _selectedChartTutorialSlideViewModel, value))
                {
                    return;
                }

                // Derived properties are notified only after the field has changed, so bindings
                // read the new index.
                _previousCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(nameof(IsLastSlide));
                RaisePropertyChanged(nameof(NextOrDoneButtonText));
                RaisePropertyChanged(nameof(IsPreviousButtonVisible));
                RaisePropertyChanged(nameof(IsSkipOrDoneButtonVisible));
            }
        }

        /// <summary>
        /// With four slides, this is true at index 3.
        /// </summary>
        public bool IsLastSlide => SelectedIndex == _items.Count - 1;

        public string NextOrDoneButtonText => IsLastSlide ? MobileStrings.Done : MobileStrings.Next;

        public bool IsPreviousButtonVisible => SelectedIndex > 0;

        public bool IsSkipOrDoneButtonVisible => !IsLastSlide;

        public IMobileCommand NextOrDoneCommand { get; }

        public IMobileCommand PreviousCommand => _previousCommand;

        public IMobileCommand SkipOrDoneCommand { get; }

        private int SelectedIndex => _items.IndexOf(_selectedChartTutorialSlideViewModel);

        private void Move(int step)
        {
            int index = SelectedIndex + step;
            // Out-of-range moves are ignored; for example, Move(-1) on slide 0 gives -1 and does
            // nothing.
            if (index >= 0 && index < _items.Count)
            {
                SelectedChartTutorialSlideViewModel = _items[index];
            }
        }

        private void NextOrDone()
        {
            if (IsLastSlide)
            {
                // Next on the last slide finishes the tutorial: it is tracked as finished, then
                // closed.
                _analyticService.Track(new ChartTutorialFinished());
                _close();
                return;
            }

            Move(1);
        }

        private void SkipOrDone()
        {
            // The same command counts as Done on the last slide and as Skip elsewhere, with
            // different analytics events; it closes in both cases.
            if (IsLastSlide)
            {
                _analyticService.Track(new ChartTutorialFinished());
            }
            else
            {
                _analyticService.Track(new ChartTutorialSkipped(ChartTutorialSkippedMethod.Skipped));
            }

            _close();
        }
    }
}
