/*
 * Loads the symbol's patterns once, when an alias is given, then groups them into time frame
 * buttons and shows one pattern at a time. Choosing a time frame marks its button, filters the
 * patterns to that frame newest first, and shows the first one; stepping moves an index within
 * that filtered array. Every Show rebuilds the shown pattern's view model and trade and raises a
 * change for all properties, so bindings, the position text and the three commands' states always
 * follow the same index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Autochartist;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    /// <summary>
    /// The symbol's Autochartist patterns by time frame; arrows step through the patterns of the
    /// chosen time frame, the middle opens the one shown. The shown pattern's trade (made by the given
    /// factory, null for none) is offered beside it and on its details.
    /// </summary>
    public sealed class SymbolOverviewAutochartistsCardViewModel : ViewModelBase, ISymbolOverviewAutochartistsCardViewModel
    {
        private readonly string _symbolName;
        private readonly int _digits;
        private readonly Func<DateTime, DateTime> _toUserTime;
        private readonly MobileCommand _previousCommand;
        private readonly MobileCommand _nextCommand;
        private readonly MobileCommand _showDetailsCommand;
        private readonly Func<IAutochartist, IBlotterTradeViewModel> _createTrade;
        /// <summary>
        /// All patterns as loaded; the card is visible only when there is at least one.
        /// </summary>
        private IReadOnlyList<IAutochartist> _patterns = new IAutochartist[0];
        private IReadOnlyList<AutochartistTimeFrameViewModel> _timeFrames = new AutochartistTimeFrameViewModel[0];
        /// <summary>
        /// The patterns of the selected time frame, newest end time first; _index points into this
        /// array.
        /// </summary>
        private IAutochartist[] _shown = new IAutochartist[0];
        private int _index;
        private IAutochartistViewModel _current;
        private IBlotterTradeViewModel _trade;

        public SymbolOverviewAutochartistsCardViewModel(
            string symbolName,
            int digits,
            string symbolAlias,
            string brokerName,
            IAutochartistRepository repository,
            Func<DateTime, DateTime> toUserTime,
            INavigationService navigationService,
            Func<IAutochartist, IBlotterTradeViewModel> createTrade)
        {
            _symbolName = symbolName;
            _digits = digits;
            _createTrade = createTrade;
            _toUserTime = toUserTime;
            // Back is enabled after the first pattern and forward before the last; both are
            // re-checked in Show.
            _previousCommand = new MobileCommand(() => Show(_index - 1), () => _index > 0);
            _nextCommand = new MobileCommand(() => Show(_index + 1), () => _index < _shown.Length - 1);
            _showDetailsCommand = new MobileCommand(
                () => navigationService.Navigate(() => new AutochartistDetailsViewModel(_symbolName, _current, TradeViewModel)),
                () => _current != null);
            // With no alias, nothing is requested and the card stays hidden; a failed result is
            // also ignored.
            if (!string.IsNullOrEmpty(symbolAlias))
            {
                repository.GetAsync(symbolAlias, brokerName, PublicCancellationToken.None).OnCompleted(result =>
                {
                    if (result.Succeed)
                    {
                        SetPatterns(result.Patterns);
                    }
                });
            }
        }

        public bool IsVisible => _patterns.Count > 0;

        public IReadOnlyList<IAutochartistTimeFrameViewModel> TimeFrames => _timeFrames;

        public IAutochartistViewModel AutochartistViewModel => _current;

        public IAutochartistViewModel LastFullyLoadedAutochartistViewModel => _current;

        /// <summary>While the shown pattern's picture, if it has one, has not arrived.</summary>
        public bool IsLoadingAutochartistImage => _current != null && _shown[_index].Url != null && _current.ImageViewModel.Image == null;

        /// <summary>
        /// Example: the second of four patterns reads 2/4; with none, the text is empty.
        /// </summary>
        public string SelectedAutochartistAndCountString => _shown.Length == 0 ? string.Empty : $"{_index + 1}/{_shown.Length}";

        public IBlotterTradeViewModel TradeViewModel => _trade;

        public IMobileCommand PreviousAutochartistCommand => _previousCommand;

        public IMobileCommand NextAutochartistCommand => _nextCommand;

        public IMobileCommand ShowDetailsCommand => _showDetailsCommand;

        private void SetPatterns(IReadOnlyList<IAutochartist> patterns)
        {
            _patterns = patterns;
            // Example: intervals 60, 15, 60 and 1440 give three buttons, M15, H1 and D1, and M15
            // is selected first.
            _timeFrames = patterns.Select(p => p.Interval).Distinct().OrderBy(i => i)
                .Select(i => new AutochartistTimeFrameViewModel(i, SelectTimeFrame))
                .ToArray();
            RaisePropertyChanged(nameof(TimeFrames));
            RaisePropertyChanged(nameof(IsVisible));
            if (_timeFrames.Count > 0)
            {
                SelectTimeFrame(_timeFrames[0].Interval);
            }
        }

        private void SelectTimeFrame(int interval)
        {
            foreach (AutochartistTimeFrameViewModel timeFrame in _timeFrames)
            {
                timeFrame.IsSelected = timeFrame.Interval == interval;
            }

            // Example: three H1 patterns ending at 10:00, 12:00 and 11:00 are shown in the order
            // 12:00, 11:00, 10:00, so 1/3 is the latest.
            _shown = _patterns.Where(p => p.Interval == interval).OrderByDescending(p => p.UtcPatternEndTime).ToArray();
            Show(0);
        }

        private void Show(int index)
        {
            // Clamps into range: an empty array gives index 0 with no pattern, and asking for
            // index 5 of 3 shows the third.
            _index = Math.Max(0, Math.Min(index, _shown.Length - 1));
            // A new view model is made on every move, so the details screen receives the pattern
            // and trade that are shown when it opens.
            _current = _shown.Length == 0 ? null : new AutochartistViewModel(_shown[_index], _toUserTime, _digits);
            _trade = _shown.Length == 0 ? null : _createTrade(_shown[_index]);
            // An empty name refreshes every property, including the position text and the image
            // loading state.
            RaisePropertyChanged(string.Empty);
            _previousCommand.RaiseCanExecuteChanged();
            _nextCommand.RaiseCanExecuteChanged();
            _showDetailsCommand.RaiseCanExecuteChanged();
        }
    }
}
