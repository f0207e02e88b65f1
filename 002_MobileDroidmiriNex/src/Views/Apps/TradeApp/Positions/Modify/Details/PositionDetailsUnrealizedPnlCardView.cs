/*
 * Card that shows a position's unrealized profit and loss broken into swaps, commissions, fees,
 * and gross and net totals. CreateBindings binds the value texts, two ConstraintLayout groups and
 * three view-model-supplied titles. Localize sets the header and the four commission and fee
 * captions from MobileStrings. Swaps and the commission/fee rows can be hidden as blocks through
 * their groups. Controls are looked up by id on each property access from the layout named by
 * LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using MvvmCross.Binding.BindingContext;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// Java-side name under which Android layouts can reference this card.
    /// </summary>
    [Register("ctrader.PositionDetailsUnrealizedPnlCardView")]
    public class PositionDetailsUnrealizedPnlCardView : BindableView<PositionDetailsUnrealizedPnlCardView, IPositionDetailsUnrealizedPnLCardViewModel>
    {
        #region Construction

        /// <summary>
        /// Constructor shape used by XML inflation; attributeSet may be null when the card is built
        /// in code.
        /// </summary>
        public PositionDetailsUnrealizedPnlCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        { }
        #endregion

        /// <summary>
        /// The base bindings are added first; the three chained groups below then cover values,
        /// visibility and titles.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PositionDetailsUnrealizedPnlCardView, IPositionDetailsUnrealizedPnLCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Value mapping as bound: the mirroring commission row shows FollowerCommission and
            // the currency conversion fee row shows PnlConversionFee, so renaming either side must
            // keep this pairing.
            bindingSet.BindText(UnrealizedSwapsValue, vm => vm.Swap)
                      .BindText(UnrealizedBrokerCommissionValue, vm=>vm.BrokerCommission)
                      .BindText(UnrealizedMirroringCommissionValue, vm=>vm.FollowerCommission)
                      .BindText(UnrealizedPartnerCommissionValue, vm=>vm.PartnerCommission)
                      .BindText(UnrealizedCurrencyConversionFeeValue, vm=>vm.PnlConversionFee)
                      .BindText(GrossUnrealizedPnLValue, vm=>vm.GrossProfit)
                      .BindText(NetUnrealizedPnLValue, vm=>vm.NetProfit);


            // A ConstraintLayout Group applies its visibility to all views it references. Hiding
            // SwapsGroup or CommissionsAndFeesGroup therefore hides every title and value row in
            // that section at once, and the layout decides which rows belong to which group.
            bindingSet.BindVisibility(SwapsGroup, vm=>vm.IsSwapVisible)
                      .BindVisibility(CommissionsAndFeesGroup, vm=>vm.IsCommissionsVisible);

            // The swaps, gross and net titles come from the view model, which is why Localize does
            // not set them; setting them there too would just be overwritten by the binding.
            bindingSet.BindText(UnrealizedSwapsTitle, vm=>vm.UnrealizedSwapsTitle)
                      .BindText(GrossUnrealizedPnLTitle, vm=>vm.GrossProfitTitle)
                      .BindText(NetUnrealizedPnLTitle, vm=>vm.NetProfitTitle);
        }

        /// <summary>
        /// Only captions whose text never varies are set here. The header and the four commission
        /// and fee titles are localized, while the swaps, gross and net titles are bound.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CardHeaderView.Text = UnrealizedPnL;
            UnrealizedBrokerCommissionTitle.Text = UnrealizedBrokerCommission;
            UnrealizedMirroringCommissionTitle.Text = UnrealizedMirroringCommission;
            UnrealizedPartnerCommissionTitle.Text = UnrealizedPartnerCommission;
            UnrealizedCurrencyConversionFeeTitle.Text = UnrealizedCurrencyConversionFee;
        }
        #region Member Variables

        /// <summary>
        /// Each property performs a fresh FindViewById on every read; a missing id gives null and
        /// fails when its text or visibility is applied.
        /// </summary>
        TextView CardHeaderView => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewHeader);

        #region Swaps
        TextView UnrealizedSwapsTitle => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewSwapTextView);
        TextView UnrealizedSwapsValue => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewSwapValueTextview);
        #endregion

        #region Commissions And Fees
        TextView UnrealizedBrokerCommissionTitle => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewBrokerCommissionTextView);
        TextView UnrealizedBrokerCommissionValue => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewBrokerCommissionValueTextview);
        TextView UnrealizedPartnerCommissionTitle => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewPartnerCommissionTextView);
        TextView UnrealizedPartnerCommissionValue => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewPartnerCommissionValueTextview);
        TextView UnrealizedMirroringCommissionTitle => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewMirroringCommissionTextView);
        TextView UnrealizedMirroringCommissionValue => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewMirroringCommissionValueTextview);
        TextView UnrealizedCurrencyConversionFeeTitle => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewCurrencyConversionFeeTextView);
        TextView UnrealizedCurrencyConversionFeeValue => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewCurrencyConversionFeeValueTextview);
        #endregion

        #region Gross/Net Unrealized P/L
        TextView GrossUnrealizedPnLTitle => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewGrossUnrealizedPnLTitleTextView);
        TextView GrossUnrealizedPnLValue => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewGrossUnrealizedPnLValueTextView);
        TextView NetUnrealizedPnLTitle => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewNetUnrealizedPnLTitleTextView);
        TextView NetUnrealizedPnLValue => FindViewById<TextView>(Resource.Id.positionDetailsUnrealizedPnlCardViewNetUnrealizedPnLValueTextView);
        #endregion

        #region Groups
        /// <summary>
        /// Group views have no content of their own; they only drive the visibility of the views
        /// they reference in the layout.
        /// </summary>
        Group SwapsGroup => FindViewById<Group>(Resource.Id.positionDetailsUnrealizedPnlCardViewSwapsGroup);
        Group CommissionsAndFeesGroup => FindViewById<Group>(Resource.Id.positionDetailsUnrealizedPnlCardViewCommissionAndFeesGroup);
        #endregion

        #region Layout Id
        /// <summary>
        /// Layout resource that must define every id used above, including both groups; the name is
        /// used as spelled.
        /// </summary>
        protected override int LayoutId => Resource.Layout.partial_positions_postion_details_unrealized_pnls_card_view;
        #endregion
        #endregion
    }
}
