/*
 * Fragment for the strategy provider's overview tab. It hosts four card views and gives each card
 * its own child view model as its data context, and each card then creates its own bindings
 * against that model. It also shows an investor-details link only when the view model allows
 * navigation to a related follower, and sets two static localized texts.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public class StrategyProviderOverviewTabView : TabFragment<IStrategyProviderOverviewTabViewModel>
    {
        /// <summary>
        /// Each card property performs a FindViewById lookup on every access, so the card instances
        /// must already exist in the inflated F_StrategyProviderOverviewTabView layout.
        /// </summary>
        private StrategyProviderRoiCardView RoiChart => FindViewById<StrategyProviderRoiCardView>(Resource.Id.RoiChart);
        private StrategyProviderTradeStatisticCardView TradesStatistic => FindViewById<StrategyProviderTradeStatisticCardView>(Resource.Id.TradesStatistic);
        private StrategyProviderDetailsCardView Details => FindViewById<StrategyProviderDetailsCardView>(Resource.Id.Details);
        private StrategyProviderFollowersCardView Followers => FindViewById<StrategyProviderFollowersCardView>(Resource.Id.Followers);
        private TextView StrategyStatsTextView => FindViewById<TextView>(Resource.Id.StrategyStatsTextView);
        private TextView InvestorDetailsLinkTextView => FindViewById<TextView>(Resource.Id.InvestorDetailsLinkTextView);
        
        protected override int LayoutId => Resource.Layout.F_StrategyProviderOverviewTabView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderOverviewTabViewModel>, IStrategyProviderOverviewTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Setting only the data context is enough here. Each card's own CreateBindings binds
            // its contents against the sub-model it receives.
            bindingSet.BindDataContext(RoiChart, vm => vm.RoiCardViewModel);
            bindingSet.BindDataContext(TradesStatistic, vm => vm.TradeStatisticCardViewModel);
            bindingSet.BindDataContext(Details, vm => vm.DetailsCardViewModel);
            bindingSet.BindDataContext(Followers, vm => vm.FollowersCardViewModel);

            // When CanNavigateToRelatedFollower is false, the converter makes the link Gone rather
            // than invisible, so it takes no space. The link's click is tied to
            // NavigateToRelatedFollowerCommand.
            bindingSet
                .BindVisibility(InvestorDetailsLinkTextView, vm => vm.CanNavigateToRelatedFollower, TrueToVisibleFalseToGoneConverter.Instance)
                .BindClickAndEnability(InvestorDetailsLinkTextView, vm => vm.NavigateToRelatedFollowerCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            StrategyStatsTextView.Text = MobileStrings.Copy_StrategyStats;
            InvestorDetailsLinkTextView.Text = MobileStrings.GoToInvestmentWithRightArrow;
        }
    }
}
