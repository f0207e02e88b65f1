/*
 * Hosts the deposit and withdrawal tabs in that order, starting on deposit, and reports each
 * screen shown to analytics. The constructor records a deposit view because deposit is selected
 * without going through the setter; later switches are recorded by the setter. Disposing the
 * screen disposes every tab, which releases their account subscriptions and demo forms.
 */
using System;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    /// <summary>
    /// The funds app: deposit and withdrawal tabs for the current account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FundsManagementViewModel))]
    public sealed class FundsManagementViewModel : ViewModelBase, ITabbedPageViewModel, IDisposable
    {
        private readonly IAnalyticService _analyticService;
        private ITabViewModel _selectedTabViewModel;

        public FundsManagementViewModel(DepositTabViewModel deposit, WithdrawalTabViewModel withdrawal, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel,
            IAnalyticService analyticService)
        {
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[] { deposit, withdrawal });
            _selectedTabViewModel = deposit;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            _analyticService = analyticService;
            _analyticService.Track(new DepositScreenOpenedAnalyticEvent());
        }

        public string AnalyticScreenId => "FundsManagement";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set
            {
                // SetProperty returns false when the same tab is set again, so reselecting the
                // current tab logs nothing.
                if (SetProperty(ref _selectedTabViewModel, value))
                {
                    // Any tab other than the withdrawal tab counts as deposit.
                    _analyticService.Track(value is WithdrawalTabViewModel ? new WithdrawalOpenedAnalyticEvent() : new DepositScreenOpenedAnalyticEvent());
                }
            }
        }

        /// <summary>
        /// Swiping between tabs is never locked, and the screen reports itself ready at once.
        /// </summary>
        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public void Dispose()
        {
            // OfType skips any tab that isn't disposable; both tabs built here are.
            foreach (IDisposable tab in TabViewModelCollection.OfType<IDisposable>())
            {
                tab.Dispose();
            }
        }
    }
}
