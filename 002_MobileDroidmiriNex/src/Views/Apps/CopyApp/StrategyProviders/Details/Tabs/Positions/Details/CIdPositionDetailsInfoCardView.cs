/*
 * Shows the info card for one position. It inflates the card layout, fills the fixed row titles
 * from localized strings, and binds every value row, plus the symbol and quantity titles, to the
 * card's view model. The page view sets that view model as this card's data context, so all
 * bindings here read from it. Each row is a pair of title and value text views, found by resource
 * id in the inflated layout.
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
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.Info;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
    /// <summary>
    /// Register gives the Java-visible name Android uses for this type, so a layout can declare the
    /// card by that name rather than by the C# class name.
    /// </summary>
    [Register("mirinex.CIdPositionDetailsInfoCardView")]
    public class CIdPositionDetailsInfoCardView : 
        BindableView<CIdPositionDetailsInfoCardView, ICIdPositionDetailsInfoCardViewModel>
    {
        /// <summary>
        /// Takes an optional attribute set so the view can be created from layout XML as well as
        /// from code.
        /// </summary>
        public CIdPositionDetailsInfoCardView(Context context, IAttributeSet attributeSet = null) 
            : base(context, attributeSet) {}
        
        /// <summary>
        /// Sets only the titles that never depend on the view model; the symbol and quantity titles
        /// are left out because CreateBindings binds them instead.
        /// </summary>
        protected override void Localize()
        {
            // The base localization runs before this card's own titles are written.
            base.Localize();
            CardTitleView.Text = MobileStrings.Info;
            PositionIdTitleTextView.Text = MobileStrings.PositionID;
            CreatedTimeTitleTextView.Text = MobileStrings.CreatedTime;
            EntryPriceTitleTextView.Text = MobileStrings.EntryPrice;
            DirectionTitleTextView.Text = MobileStrings.CurrentDirection;
            LastModifiedTitleTextView.Text = MobileStrings.LastModifiedTime;
        }

        /// <summary>
        /// Connects the card's text views to view model properties after the base bindings are
        /// added.
        /// </summary>
        protected override void CreateBindings(
            global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CIdPositionDetailsInfoCardView, 
            ICIdPositionDetailsInfoCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each BindText returns the binding set, so the calls chain; every value row gets its
            // text from the view model property of the same meaning, such as PositionId for the
            // position id row.
            bindingSet.BindText(PositionIdValueTextView,  vm => vm.PositionId)
                .BindText(SymbolValueTextView, vm => vm.SymbolName)
                .BindText(QuantityValueTextView, vm => vm.CurrentQuantity)
                .BindText(CreatedTimeValueTextView, vm => vm.CreatedTime)
                .BindText(EntryPriceValueTextView, vm => vm.EntryPrice)
                .BindText(DirectionValueTextView, vm => vm.CurrentDirection)
                .BindText(LastModifiedValueTextView, vm => vm.LastModifiedTime);

            // These two titles come from the view model rather than from MobileStrings, so they
            // can change with the bound data; setting them in Localize as well would give two
            // sources for the same text.
            bindingSet.BindText(QuantityTitleTextView, vm => vm.CurrentQuantityTitle)
                .BindText(SymbolTitleTextView, vm => vm.SymbolTitle);
        }
        
        /// <summary>
        /// The layout inflated for this card must contain every id looked up below.
        /// </summary>
        protected override int LayoutId => Resource.Layout.c_id_position_details_info_card;
        
        /// <summary>
        /// card_title is the header id shared with the other card in this folder's layouts.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.card_title);
        
        /// <summary>
        /// Each property repeats FindViewById on every access instead of keeping a reference, so a
        /// missing id in the layout gives no view.
        /// </summary>
        private TextView PositionIdTitleTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_position_id_title);
        private TextView PositionIdValueTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_position_id_value);
        private TextView SymbolTitleTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_symbol_title);
        private TextView SymbolValueTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_symbol_value);
        private TextView QuantityTitleTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_quantity_title);
        private TextView QuantityValueTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_quantity_value);
        private TextView CreatedTimeTitleTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_created_time_title);
        private TextView CreatedTimeValueTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_created_time_value);
        private TextView EntryPriceTitleTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_entry_price_title);
        private TextView EntryPriceValueTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_entry_price_value);
        private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_direction_title);
        private TextView DirectionValueTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_direction_value);
        private TextView LastModifiedTitleTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_last_modified_title);
        private TextView LastModifiedValueTextView => FindViewById<TextView>(Resource.Id.position_details_info_card_last_modified_value);
    }
}
