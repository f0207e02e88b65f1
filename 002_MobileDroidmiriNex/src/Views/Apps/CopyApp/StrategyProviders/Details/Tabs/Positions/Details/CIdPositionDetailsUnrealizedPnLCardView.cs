/*
 * Shows a card with the unrealized profit and loss of one position: swaps, three commissions, and
 * gross and net figures. It inflates its layout, fills most row titles from localized strings in
 * Localize, and binds each value row to the card's view model in CreateBindings. The page view
 * sets that view model as this card's data context. The swap title is the one title taken from the
 * view model instead of from MobileStrings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Commissions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.UnrealizedProfitAndLoss;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
    /// <summary>
    /// The registered Java name differs from the C# class name, so a layout that declares this view
    /// must use the registered name.
    /// </summary>
    [Register("mirinex.CIdPositionDetailsUnrealizedProfitAndLossView")]
    public class CIdPositionDetailsUnrealizedPnLCardView : 
        BindableView<CIdPositionDetailsUnrealizedPnLCardView, ICIdPositionDetailsUnrealizedPnLViewModel>
    {
        /// <summary>
        /// Takes an optional attribute set so the view can be created from layout XML as well as
        /// from code.
        /// </summary>
        public CIdPositionDetailsUnrealizedPnLCardView(Context context, IAttributeSet attributeSet = null) 
            : base(context, attributeSet) {}
        
        /// <summary>
        /// Sets the fixed titles; the swap title is left out because it is bound from the view
        /// model.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CardTitleView.Text = MobileStrings.UnrealizedPnL;
            UnrealizedBrokerCommissionTitleTextView.Text = MobileStrings.UnrealizedBrokerCommission;
            UnrealizedMirroringCommissionTitleTextView.Text = MobileStrings.UnrealizedMirroringCommission;
            UnrealizedPartnerCommissionTitleTextView.Text = MobileStrings.UnrealizedPartnerCommission;
            // The fields named GrossRealized and NetRealized take the unrealized abbreviations
            // here, so the names of the fields and the text they show do not match.
            GrossRealizedPnLTitleTextView.Text = MobileStrings.GrossUnrealized_Abbreviated;
            NetRealizedPnLTitleTextView.Text = MobileStrings.NetUnrealized_Abbreviated;
        }

        /// <summary>
        /// Binds value rows after the base bindings so both sets apply to the same view model.
        /// </summary>
        protected override void CreateBindings(
            global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CIdPositionDetailsUnrealizedPnLCardView, 
                ICIdPositionDetailsUnrealizedPnLViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The view model property names differ from the row names in places: the mirroring
            // commission row shows FollowerCommission, and the gross and net rows show GrossProfit
            // and NetProfit.
            bindingSet.BindText(UnrealizedSwapsValueTextView, vm => vm.Swap)
                .BindText(UnrealizedBrokerCommissionValueTextView, vm => vm.BrokerCommission)
                .BindText(UnrealizedMirroringCommissionValueTextView, vm => vm.FollowerCommission)
                .BindText(UnrealizedPartnerCommissionValueTextView, vm => vm.PartnerCommission)
                .BindText(GrossRealizedPnLValueTextView, vm => vm.GrossProfit)
                .BindText(NetRealizedPnLValueTextView, vm => vm.NetProfit);

            // The swap title is bound because its text comes from the view model, unlike the
            // titles set in Localize.
            bindingSet.BindText(UnrealizedSwapsTitleTextView, vm => vm.UnrealizedSwapsTitle);
        }
        
        /// <summary>
        /// The layout inflated for this card must contain every id looked up below.
        /// </summary>
        protected override int LayoutId => Resource.Layout.c_id_position_details_unrealized_pnl_card;
        
        /// <summary>
        /// Uses the same card_title id as the info card's header.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.card_title);
        
        /// <summary>
        /// Each property repeats FindViewById on every access instead of keeping a reference, so a
        /// missing id in the layout gives no view.
        /// </summary>
        private TextView UnrealizedSwapsTitleTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_swap_title);
        private TextView UnrealizedSwapsValueTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_swap_value);
        private TextView UnrealizedBrokerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_broker_commission_title);
        private TextView UnrealizedBrokerCommissionValueTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_broker_commission_value);
        private TextView UnrealizedPartnerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_partner_commission_title);
        private TextView UnrealizedPartnerCommissionValueTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_partner_commission_value);
        private TextView UnrealizedMirroringCommissionTitleTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_mirroring_commission_title);
        private TextView UnrealizedMirroringCommissionValueTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_mirroring_commission_value);
        private TextView GrossRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_gross_pnl_title);
        private TextView GrossRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_gross_pnl_value);
        private TextView NetRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_net_pnl_title);
        private TextView NetRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.position_details_unrealized_pnl_card_net_pnl_value);
    }
}
