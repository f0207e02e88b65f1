using System.Globalization;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The strategy's copiers and the funds they put in, as the copy trading service tells them; it tells
    /// no monthly history, so that stays empty.
    /// </summary>
    public sealed class StrategyProviderFollowersCardViewModel : ViewModelBase, IStrategyProviderFollowersCardViewModel
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderFollowersCardViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
        }

        public bool IsLoading => false;

        public long? ActiveFollowersCount => _strategyProvider.FollowersCount;

        public long? AllTimeFollowersCount => _strategyProvider.AllTimeFollowersCount;

        public string LiveFollowingFundsInUsdFormatted => "$\u00A0" + _strategyProvider.FundsInManagement.ToString("N0", CultureInfo.CurrentCulture);

        public IStrategyProviderFollowersChartViewModel FollowersChartViewModel => null;

        /// <summary>Tells the view the strategy's figures changed.</summary>
        public void Refresh()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
