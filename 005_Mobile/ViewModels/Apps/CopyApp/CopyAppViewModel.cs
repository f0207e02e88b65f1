/*
 * Hosts the copy app's three tabs and its shared-account notice. The tabs arrive as ready-made
 * view models and keep a fixed order: strategies, favourites, then copying. Whether the notice
 * shows is worked out from the current linked account each time it is read. For that reason the
 * view model listens for that account's invalidation and re-raises the two properties that depend
 * on it. Dispose removes the subscription and disposes every tab that is disposable.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>
    /// The copy trading app: strategies, favourite strategies and the user's copyings; not offered
    /// for an account shared with the user.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CopyAppViewModel))]
    public class CopyAppViewModel : ViewModelBase, ICopyAppViewModel, IDisposable
    {
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly ISharingStatusDetectionService _sharingStatusDetectionService;
        private ITabViewModel _selectedTabViewModel;

        public CopyAppViewModel(
            FilteredStrategyProvidersTabViewModel strategiesTab,
            FavoriteStrategyProvidersTabViewModel favoritesTab,
            CopyingTabViewModel copyingTab,
            INavigationService navigationService,
            ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ISharingStatusDetectionService sharingStatusDetectionService,
            IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            // The array fixes the tab order, and its first entry is also the initial selection.
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[] { strategiesTab, favoritesTab, copyingTab });
            _selectedTabViewModel = strategiesTab;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            ShowHelpCommand = new MobileCommand(navigationService.Navigate<CopyHelpViewModel>);
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += OnAccountChanged;
        }

        public string AnalyticScreenId => "CopyApp";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        /// <summary>
        /// Swiping is locked exactly while the notice is shown, so tabs cannot be swiped while it
        /// is up.
        /// </summary>
        public bool IsSwipeLocked => ShowNotAvailableForSharedAccounts;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public IMobileCommand ShowHelpCommand { get; }

        public bool IsCopyHelpButtonVisible => true;

        public bool ShowNotAvailableForSharedAccounts
        {
            get
            {
                ICIdTraderAccount account = _currentLinkedAccountProvider.CurrentLinkedAccount.Value;
                // With no linked account there is no notice; otherwise only an account whose
                // sharing status is SharedWithMe shows it.
                return account != null && _sharingStatusDetectionService.GetStatus(account) == SharingStatus.SharedWithMe;
            }
        }

        public void Dispose()
        {
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= OnAccountChanged;
            foreach (IDisposable tab in TabViewModelCollection.OfType<IDisposable>())
            {
                tab.Dispose();
            }
        }

        private void OnAccountChanged()
        {
            // Both properties are computed on read with no field behind them, so their changes
            // must be raised by hand whenever the account is invalidated.
            RaisePropertyChanged(nameof(ShowNotAvailableForSharedAccounts));
            RaisePropertyChanged(nameof(IsSwipeLocked));
        }
    }
}
