/*
 * Shows a swipe-free, tap-to-advance line of account pages. Exactly one page is visible for the
 * current State value, and a dots indicator reflects the page count and the selected page. The
 * view model supplies a child view model to each page through data-context bindings. Each page
 * then binds its own fields.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.BalanceLine;
using Core.Framework.Extension;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    /// <summary>
    /// The registered Java name is the one the layout XML must use to inflate this view.
    /// </summary>
    [Register("ctrader.BalanceLineView")]
    public class BalanceLineView : BindableConstraintView<BalanceLineView, IBalanceLineViewModel>
    {
        public BalanceLineView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
        /// <summary>
        /// These lookups run on every access instead of being cached, so they return null until the
        /// layout named by LayoutId has been inflated.
        /// </summary>
        private TradingSessionsPageView TradingSessionsPageView => FindViewById<TradingSessionsPageView>(Resource.Id.TradingSessionsSubView);
        private BonusesPageView BonusesPageView => FindViewById<BonusesPageView>(Resource.Id.BonusesSubView);
        private FreeMarginPageView FreeMarginPageView => FindViewById<FreeMarginPageView>(Resource.Id.FreeMarginSubView);
        private BalancePageView BalancePageView => FindViewById<BalancePageView>(Resource.Id.BalancePageView);
        private BalanceInUsdPageView BalanceInUsdPageView => FindViewById<BalanceInUsdPageView>(Resource.Id.BalanceInUsdPageView);
        private DotsIndicatorControl DotsIndicatorControl => FindViewById<DotsIndicatorControl>(Resource.Id.DotsControl);

        protected override int LayoutId => Resource.Layout.balance_line_control;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BalanceLineView, IBalanceLineViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // A tap anywhere on the line runs the next-page command, so State and the visible page
            // change together.
            bindingSet.BindClick(this, vm => vm.SwitchToNextPageCommand);
            // The converter compares State with the enum parameter, giving Visible on a match and
            // Gone otherwise, so the other pages take no space.
            bindingSet.BindVisibility(BalancePageView,
                            vm => vm.State,
                            EqualToVisibleNotEqualToGoneConverter.Instance,
                            BalanceLineState.BalancePage);
            bindingSet.BindVisibility(BalanceInUsdPageView,
                            vm => vm.State,
                            EqualToVisibleNotEqualToGoneConverter.Instance,
                            BalanceLineState.BalanceInUsdPage);
            bindingSet.BindVisibility(FreeMarginPageView,
                            vm => vm.State,
                            EqualToVisibleNotEqualToGoneConverter.Instance,
                            BalanceLineState.FreeMarginPage);
            bindingSet.BindVisibility(TradingSessionsPageView,
                            vm => vm.State,
                            EqualToVisibleNotEqualToGoneConverter.Instance,
                            BalanceLineState.TradingSessionsPage);
            // Bonuses uses Invisible instead of Gone, so it keeps its layout space even while
            // another page is shown.
            bindingSet.BindVisibility(BonusesPageView,
                            vm => vm.State,
                            EqualToVisibleNotEqualToInvisibleConverter.Instance,
                            BalanceLineState.BonusesPage);

            // Each page gets its own child view model, so its own bindings resolve against that
            // model instead of the line's.
            bindingSet.BindDataContext(BalancePageView, vm => vm.BalancePageViewModel);
            bindingSet.BindDataContext(BalanceInUsdPageView, vm => vm.BalanceInUsdPageViewModel);
            bindingSet.BindDataContext(FreeMarginPageView, vm => vm.FreeMarginPageViewModel);
            bindingSet.BindDataContext(TradingSessionsPageView, vm => vm.TradingSessionsPageViewModel);
            bindingSet.BindDataContext(BonusesPageView, vm => vm.BonusesPageViewModel);

            // TabsCount sets the number of dots.
            bindingSet.BindProperty(DotsIndicatorControl, v => v.DotsCount, vm => vm.TabsCount, MvxBindingMode.Default);
            // A setter lambda is used here, so ActiveDotIndex only follows SelectedTabIndex and
            // never writes back.
            bindingSet.BindOneWay(DotsIndicatorControl, (v, value) => v.ActiveDotIndex = value, vm => vm.SelectedTabIndex);
        }
    }
}
