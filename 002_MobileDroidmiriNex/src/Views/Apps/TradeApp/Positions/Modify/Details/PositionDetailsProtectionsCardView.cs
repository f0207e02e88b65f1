/*
 * Shows a position's protections card: the current stop loss and take profit, each with a distance
 * in pips. CreateBindings binds the values and both distance titles to the view model, so they
 * change with it. Localize sets the header and the two current-level titles to fixed localized
 * strings. Each accessor looks its view up by id on every access, in the layout given by LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using MvvmCross.Binding.BindingContext;
using mirinex = Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// This registers the Java name "mirinex.PositionDetailsProtectionsCardView". XML layouts must
    /// refer to the view by exactly this name.
    /// </summary>
    [Register(nameof(mirinex) + "." + nameof(PositionDetailsProtectionsCardView))]
    public class PositionDetailsProtectionsCardView : BindableView<PositionDetailsProtectionsCardView, IPositionDetailsProtectionsCardViewModel>
    {
        public PositionDetailsProtectionsCardView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.position_details_protections_card_view;

        private TextView CardHeaderView => FindViewById<TextView>(Resource.Id.cardHeader);

        /// <summary>
        /// The property names say stop loss and take profit, but the resource ids use the Sl and Tp
        /// prefixes. The layout XML must keep those ids for these lookups to find their views.
        /// </summary>
        private TextView StopLossTitle => FindViewById<TextView>(Resource.Id.CurrentSlTitle);

        private TextView StopLossValue => FindViewById<TextView>(Resource.Id.CurrentSlValue);

        private TextView StopLossDistanceTitle => FindViewById<TextView>(Resource.Id.CurrentSlDistanceTitle);

        private TextView StopLossDistanceValue => FindViewById<TextView>(Resource.Id.CurrentSlDistanceValue);

        private TextView TakeProfitTitle => FindViewById<TextView>(Resource.Id.TpTitle);

        private TextView TakeProfitValue => FindViewById<TextView>(Resource.Id.TpValue);

        private TextView TakeProfitDistanceTitle => FindViewById<TextView>(Resource.Id.TpDistanceTitle);

        private TextView TakeProfitDistanceValue => FindViewById<TextView>(Resource.Id.TpDistanceValue);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PositionDetailsProtectionsCardView, IPositionDetailsProtectionsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(StopLossValue, vm => vm.StopLoss);
            bindingSet.BindText(StopLossDistanceValue, vm => vm.DistanceInPipsForStopLoss);
            // The distance titles are bound rather than set in Localize, so their text is whatever
            // the view model supplies, not a fixed string.
            bindingSet.BindText(StopLossDistanceTitle, vm => vm.StopLossDistancePipsTitle);
            bindingSet.BindText(TakeProfitValue, vm => vm.TakeProfit);
            bindingSet.BindText(TakeProfitDistanceValue, vm => vm.DistanceInPipsForTakeProfit);
            bindingSet.BindText(TakeProfitDistanceTitle, vm => vm.TakeProfitDistancePipsTitle);
        }

        protected override void Localize()
        {
            base.Localize();

            // Only the titles whose wording is fixed are set here; the stop loss and take profit
            // distance titles are left to the bindings in CreateBindings.
            CardHeaderView.Text = MobileStrings.Protections;
            StopLossTitle.Text = MobileStrings.CurrentSL;
            TakeProfitTitle.Text = MobileStrings.CurrentTP;
        }
    }
}
