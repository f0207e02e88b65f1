/*
 * Shows a position's realized profit and loss: swaps, broker, partner and mirroring commissions,
 * and gross and net realized profit. CreateBindings ties each value, the visibility of the swap
 * rows and the commission rows, and the swap, gross and net titles to a profit card view model.
 * Localize fills the header and the commission titles from MobileStrings. Each accessor looks its
 * view up by id whenever it is read, so it depends on the layout given by LayoutId having been
 * inflated.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using MvvmCross.Binding.BindingContext;
using mirinex = Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// This registers the Java name "mirinex.PositionDetailsRealizedPnlCardView". Any layout that
    /// embeds this card must use that name.
    /// </summary>
    [Register(nameof(mirinex) + "." + nameof(PositionDetailsRealizedPnlCardView))]
    public class PositionDetailsRealizedPnlCardView : BindableView<PositionDetailsRealizedPnlCardView, IPositionDetailsProfitCardViewModel>
    {
        /// <summary>
        /// The optional attribute set lets the card be created from code, or inflated from a layout
        /// that names it by its registered Java name.
        /// </summary>
        public PositionDetailsRealizedPnlCardView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.position_details_realized_pnl_card_view;

        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.cardHeader);

        private TextView RealizedSwapsTitle => FindViewById<TextView>(Resource.Id.swapTitle);

        private TextView RealizedSwapsValue => FindViewById<TextView>(Resource.Id.swapValue);

        private TextView RealizedBrokerCommissionTitle => FindViewById<TextView>(Resource.Id.brokerCommissionTitle);

        private TextView RealizedBrokerCommissionValue => FindViewById<TextView>(Resource.Id.brokerCommissionValue);

        private TextView RealizedPartnerCommissionTitle => FindViewById<TextView>(Resource.Id.partnerCommissionTitle);

        private TextView RealizedPartnerCommissionValue => FindViewById<TextView>(Resource.Id.partnerCommissionValue);

        private TextView RealizedMirroringCommissionTitle => FindViewById<TextView>(Resource.Id.mirroringCommissionTitle);

        private TextView RealizedMirroringCommissionValue => FindViewById<TextView>(Resource.Id.mirroringCommissionValue);

        private TextView GrossRealizedPnLTitle => FindViewById<TextView>(Resource.Id.GrossRealizedPnLTitle);

        private TextView GrossRealizedPnLValue => FindViewById<TextView>(Resource.Id.GrossRealizedPnLValue);

        private TextView NetRealizedPnLTitle => FindViewById<TextView>(Resource.Id.NetRealizedPnLTitle);

        private TextView NetRealizedPnLValue => FindViewById<TextView>(Resource.Id.NetRealizedPnLValue);

        /// <summary>
        /// These are ConstraintLayout Groups; each one switches the visibility of every view it
        /// references in the layout with a single change.
        /// </summary>
        private Group SwapsGroup => FindViewById<Group>(Resource.Id.swapGroup);

        private Group CommissionsAndFeesGroup => FindViewById<Group>(Resource.Id.commissionsAndFeesGroup);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PositionDetailsRealizedPnlCardView, IPositionDetailsProfitCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(RealizedSwapsValue, model => model.Swap);
            bindingSet.BindText(RealizedBrokerCommissionValue, model => model.BrokerCommission);
            bindingSet.BindText(RealizedPartnerCommissionValue, model => model.PartnerCommission);
            // The mirroring commission row is fed by the view model's FollowerCommission property;
            // the view and the view model use different names for the same figure.
            bindingSet.BindText(RealizedMirroringCommissionValue, model => model.FollowerCommission);
            bindingSet.BindText(GrossRealizedPnLValue, model => model.GrossProfit);
            bindingSet.BindText(NetRealizedPnLValue, model => model.NetProfit);
            // The swap rows and the commissions and fees rows hide or show as whole groups, driven
            // by IsSwapVisible and IsCommissionsVisible.
            bindingSet.BindVisibility(SwapsGroup, model => model.IsSwapVisible);
            bindingSet.BindVisibility(CommissionsAndFeesGroup, model => model.IsCommissionsVisible);

            bindingSet.BindVisibility(SwapsGroup, vm => vm.IsSwapVisible);
            bindingSet.BindVisibility(CommissionsAndFeesGroup, vm => vm.IsCommissionsVisible);

            // The swap title has no entry in Localize, so its text comes only from the view
            // model's RealizedSwapsTitle.
            bindingSet.BindText(RealizedSwapsTitle, vm => vm.RealizedSwapsTitle);
            bindingSet.BindText(GrossRealizedPnLTitle, vm => vm.GrossProfitTitle);
            bindingSet.BindText(NetRealizedPnLTitle, vm => vm.NetProfitTitle);
        }

        protected override void Localize()
        {
            base.Localize();

            // The header and the three commission titles are fixed localized strings and are set
            // only here, never by a binding.
            CardTitleView.Text = MobileStrings.RealizedPL;
            RealizedBrokerCommissionTitle.Text = MobileStrings.RealizedBrokerCommission;
            RealizedPartnerCommissionTitle.Text = MobileStrings.RealizedPartnerCommissions;
            RealizedMirroringCommissionTitle.Text = MobileStrings.RealizedMirroringCommission;
            GrossRealizedPnLTitle.Text = MobileStrings.DealDetails_GrossRealPL;
            NetRealizedPnLTitle.Text = MobileStrings.DealDetails_NetRealPL;
        }
    }
}
