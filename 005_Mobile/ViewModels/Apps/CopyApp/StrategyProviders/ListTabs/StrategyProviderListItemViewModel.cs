/*
 * Row model for one strategy. It builds the main details and an all-time ROI chart, and stays
 * subscribed to the favourites store, the ROI repository and the strategy itself, so the row
 * updates in place. Dispose removes all three subscriptions and must be called once the row is
 * dropped, as the list base class does on each rebuild.
 */
using System;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// A strategy in a list: its figures, favourite mark and the way to its details.
    /// </summary>
    public sealed class StrategyProviderListItemViewModel : ViewModelBase, IStrategyProviderListItemViewModel, IDisposable
    {
        private readonly FavoriteStrategyProvidersStore _favorites;
        private readonly StrategyProviderMainDetailsViewModel _details;
        private readonly IStrategyRoiRepository _roiRepository;
        private readonly RoiChartViewModel _roiChart;

        public StrategyProviderListItemViewModel(IStrategyProvider strategyProvider, FavoriteStrategyProvidersStore favorites, IStrategyRoiRepository roiRepository,
            Action<IStrategyProvider> showDetails)
        {
            StrategyProvider = strategyProvider;
            _favorites = favorites;
            _roiRepository = roiRepository;
            _details = new StrategyProviderMainDetailsViewModel(strategyProvider);
            _roiChart = new RoiChartViewModel(strategyProvider.IsLive, StrategyRoiPeriod.AllTime);
            // Fills the chart with whatever all-time ROIs the repository holds now. OnRoisLoaded
            // redraws it when more arrive.
            _roiChart.Update(StrategyRoiPeriod.AllTime, roiRepository.GetRois(strategyProvider, StrategyRoiPeriod.AllTime));
            _roiRepository.Loaded += OnRoisLoaded;
            ToggleIsFavoriteStatusCommand = new MobileCommand(() => favorites.Toggle(strategyProvider));
            ShowDetailsCommand = new MobileCommand(() => showDetails(strategyProvider));
            ShareCommand = new MobileCommand(null);
            favorites.Changed += OnFavoritesChanged;
            // Any update of the strategy re-raises every property of the details model.
            strategyProvider.Updated += _details.Refresh;
        }

        public IStrategyProvider StrategyProvider { get; }

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel => _details;

        public IRoiChartViewModel RoiChartViewModel => _roiChart;

        /// <summary>
        /// Asked of the store on each read rather than cached, so a raised change always reads the
        /// current state.
        /// </summary>
        public bool IsFavorite => _favorites.IsFavorite(StrategyProvider);

        public IMobileCommand ToggleIsFavoriteStatusCommand { get; }

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public void Dispose()
        {
            _favorites.Changed -= OnFavoritesChanged;
            _roiRepository.Loaded -= OnRoisLoaded;
            StrategyProvider.Updated -= _details.Refresh;
        }

        private void OnRoisLoaded(long strategyProviderId)
        {
            // Loaded fires for any strategy, and only the row whose Id matches redraws, so one
            // load touches a single row.
            if (strategyProviderId == StrategyProvider.Id)
            {
                _roiChart.Update(StrategyRoiPeriod.AllTime, _roiRepository.GetRois(StrategyProvider, StrategyRoiPeriod.AllTime));
            }
        }

        private void OnFavoritesChanged()
        {
            // Changed names no strategy, so every row raises IsFavorite and the view re-reads it
            // from the store.
            RaisePropertyChanged(nameof(IsFavorite));
        }
    }
}
