/*
 * Fills the results and fees card of the deal details screen from an
 * IDealDetailsResultsAndFeeCardViewModel. CreateBindings shows the realized swaps, commissions,
 * currency conversion fee and gross and net realized P&L as text, takes the swaps title from the
 * view model, and ties two ConstraintLayout groups to visibility flags. Localize writes fixed
 * localized strings into the card title and the remaining row titles. Child views are looked up by
 * id on each access, so every id must exist in the layout named by LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.ResultsAndFees
{
    /// <summary>
    /// Register gives the class a fixed Java name, so layouts can refer to it by that name.
    /// </summary>
    [Register("ctrader.DealDetailsResultsAndFeesCardView")]
    public class DealDetailsResultsAndFeesCardView: BindableView<DealDetailsResultsAndFeesCardView, IDealDetailsResultsAndFeeCardViewModel>
    {
            public DealDetailsResultsAndFeesCardView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.DealDetailsResultsAndFeesCardView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsResultsAndFeesCardView, IDealDetailsResultsAndFeeCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each amount is shown exactly as the view model's string; this view does no
            // formatting or arithmetic of its own.
            bindingSet.BindText(RealizedSwapsValueTextView, model => model.RealizedSwaps);
            bindingSet.BindText(RealizedBrokerCommissionValueTextView, model => model.RealizedBrokerCommission);
            bindingSet.BindText(RealizedPartnerCommissionValueTextView, model => model.RealizedPartnerCommission);
            // The mirroring commission field shows the view model's RealizedCopyTradingCommission,
            // so the view name and the model name differ for the same value.
            bindingSet.BindText(RealizedMirroringCommissionValueTextView, model => model.RealizedCopyTradingCommission);
            bindingSet.BindText(GrossRealizedPnLValueTextView, model => model.GrossRealizedPnL);
            bindingSet.BindText(NetRealizedPnLValueTextView, model => model.NetRealizedPnL);
            bindingSet.BindText(RealizedCurrencyConversionFeeValueTextView, model => model.RealizedCurrencyConversionFee);
            // The swaps title is bound from the view model rather than set in Localize, so its
            // wording can change with the model, and Localize leaves it alone.
            bindingSet.BindText(RealizedSwapsTitleTextView, model => model.RealizedSwapsTitle);

            // One flag drives the swaps group and the other drives the commissions and fees group.
            // Group visibility applies to every view the layout lists in it, and gross and net P&L
            // have no flag here.
            bindingSet.BindVisibility(SwapsGroup, model => model.AreSwapsVisible);
            bindingSet.BindVisibility(CommissionsAndFeesGroup, model => model.AreCommissionsAndFeesVisible);
        }

        protected override void Localize()
        {
           base.Localize();

           // These titles are not bound. They change only when Localize runs, so a wrong string
           // here stays until the next call.
           CardTitleView.Text = MobileStrings.ResultsAndFees;
           RealizedBrokerCommissionTitleTextView.Text = MobileStrings.RealizedBrokerCommission;
           RealizedPartnerCommissionTitleTextView.Text = MobileStrings.RealizedPartnerCommissions;
           RealizedMirroringCommissionTitleTextView.Text = MobileStrings.RealizedMirroringCommission;
           GrossRealizedPnLTitleTextView.Text = MobileStrings.DealDetails_GrossRealPL;
           NetRealizedPnLTitleTextView.Text = MobileStrings.DealDetails_NetRealPL;
           RealizedCurrencyConversionFeeTitleTextView.Text = MobileStrings.RealizedCurrencyConversionFee;
        }

        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the result. An id
        /// missing from the inflated layout yields null, and the binding or Localize line that uses
        /// it then fails.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_CardTitleView);
        private TextView RealizedSwapsTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_SwapTitleView);
        private TextView RealizedSwapsValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_SwapValueView);
        private TextView RealizedBrokerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedBrokerCommissionTitleView);
        private TextView RealizedBrokerCommissionValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedBrokerCommissionValueView);
        private TextView RealizedPartnerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedPartnerCommissionTitleView);
        private TextView RealizedPartnerCommissionValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedPartnerCommissionValueView);
        private TextView RealizedMirroringCommissionTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedMirroringCommissionTitleView);
        private TextView RealizedMirroringCommissionValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedMirroringCommissionValueView);
        private TextView RealizedCurrencyConversionFeeTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedCurrencyConversionFeeTitleView);
        private TextView RealizedCurrencyConversionFeeValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_RealizedCurrencyConversionFeeValueView);
        private TextView GrossRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_GrossRealizedPlTitleView);
        private TextView GrossRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_GrossRealizedPlValueView);
        private TextView NetRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_NetRealizedPlTitleView);
        private TextView NetRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsResultsAndFeesView_NetRealizedPlValueView);
        private Group SwapsGroup => FindViewById<Group>(Resource.Id.DealDetailsResultsAndFeesView_SwapGroup);
        private Group CommissionsAndFeesGroup => FindViewById<Group>(Resource.Id.DealDetailsResultsAndFeesView_CommissionsAndFeesGroup);
    }
}
