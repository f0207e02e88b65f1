/*
 * Puts the four partner tabs into one collection in a fixed order: refer, referrals, history,
 * transactions. It starts on the refer tab, and tab selection is the only state it changes.
 * Swiping is never locked, the page always reports itself initialized, and the onboarding ribbon
 * is passed through unchanged.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    /// <summary>
    /// The partner center: refer, referrals, history and transactions tabs.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(PartnerCenterViewModel))]
    public class PartnerCenterViewModel : ViewModelBase, ITabbedPageViewModel
    {
        private ITabViewModel _selectedTabViewModel;

        public PartnerCenterViewModel(ReferTabViewModel referTab, ReferralCollectionViewModel referralsTab, PartnerHistoryTabViewModel historyTab,
                                      PartnerTransactionCollectionViewModel transactionsTab, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            // The array order is the collection order; the initial selection below is one of these
            // same instances.
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[] { referTab, referralsTab, historyTab, transactionsTab });
            _selectedTabViewModel = referTab;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        public string AnalyticScreenId => "Partner center";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            // Any tab instance is accepted; the setter does not check that the value is a member
            // of TabViewModelCollection.
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }
    }
}
