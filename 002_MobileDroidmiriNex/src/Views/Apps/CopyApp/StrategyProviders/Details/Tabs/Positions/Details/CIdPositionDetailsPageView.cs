/*
 * Shows a full-screen page with the details of one position. It inflates a layout that holds a
 * progress bar and a scroll view containing two cards, and binds them to the page view model.
 * While IsLoading is true the progress bar shows and the scroll view is hidden, and the reverse
 * once loading ends. The info card and the unrealized P&L card take the page view model's child
 * view models as their data contexts, so their own bindings resolve against those.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.Info;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.UnrealizedProfitAndLoss;
using MvvmCross.Commands;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
    public class CIdPositionDetailsPageView : 
        BaseFullScreenFragment<Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.ICIdPositionDetailsPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.c_id_position_details_page;

        /// <summary>
        /// The base bindings are added first, then this page's bindings for loading state and the
        /// card contexts.
        /// </summary>
        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<ICIdPositionDetailsPageViewModel>, ICIdPositionDetailsPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // BindVisibility and BindInvertedVisibility use the same IsLoading flag, so exactly
            // one of the progress bar and scroll view is shown at a time.
            bindingSet.BindVisibility(ProgressBar, model => model.IsLoading)
                .BindInvertedVisibility(ScrollView, model => model.IsLoading)
                .BindDataContext(InfoCardView, model => model.InfoCardViewModel)
                .BindDataContext(UnrealizedPnlCardView, model => model.UnrealizedProfitAndLossViewModel);
        }
    
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.id_position_details_page_progress_bar);
        /// <summary>
        /// The layout must declare this id with the custom card type, or the cast in FindViewById
        /// fails.
        /// </summary>
        private CIdPositionDetailsInfoCardView InfoCardView => FindViewById<CIdPositionDetailsInfoCardView>(Resource.Id.position_details_page_info_view);
        private CIdPositionDetailsUnrealizedPnLCardView UnrealizedPnlCardView => FindViewById<CIdPositionDetailsUnrealizedPnLCardView>(Resource.Id.position_details_page_unrealized_pnl_view);
        private NestedScrollView ScrollView => FindViewById<NestedScrollView>(Resource.Id.position_details_page_scroll_view);
    }
}
