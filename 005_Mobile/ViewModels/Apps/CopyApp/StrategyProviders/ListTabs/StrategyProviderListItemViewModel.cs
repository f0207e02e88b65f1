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

        public StrategyProviderListItemViewModel(IStrategyProvider strategyProvider, FavoriteStrategyProvidersStore favorites, Action<IStrategyProvider> showDetails)
        {
            StrategyProvider = strategyProvider;
            _favorites = favorites;
            _details = new StrategyProviderMainDetailsViewModel(strategyProvider);
            RoiChartViewModel = new RoiChartViewModel(strategyProvider.IsLive, StrategyRoiPeriod.AllTime);
            ToggleIsFavoriteStatusCommand = new MobileCommand(() => favorites.Toggle(strategyProvider));
            ShowDetailsCommand = new MobileCommand(() => showDetails(strategyProvider));
            ShareCommand = new MobileCommand(null);
            favorites.Changed += OnFavoritesChanged;
            strategyProvider.Updated += _details.Refresh;
        }

        public IStrategyProvider StrategyProvider { get; }

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel => _details;

        public IRoiChartViewModel RoiChartViewModel { get; }

        public bool IsFavorite => _favorites.IsFavorite(StrategyProvider);

        public IMobileCommand ToggleIsFavoriteStatusCommand { get; }

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public void Dispose()
        {
            _favorites.Changed -= OnFavoritesChanged;
            StrategyProvider.Updated -= _details.Refresh;
        }

        private void OnFavoritesChanged()
        {
            RaisePropertyChanged(nameof(IsFavorite));
        }
    }
}
