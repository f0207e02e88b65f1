/*
 * Shows the headline of a deal's details from an IDealDetailsTotalCardViewModel: symbol name and
 * description, direction, quantity and a volume row that can be hidden. CreateBindings fills the
 * texts and feeds the view model's direction to three visuals through converters. Localize sets
 * the fixed captions. One direction value drives the arrow image, the title strip background and
 * the card background, so those three follow the same value whenever it changes.
 */
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using MvvmCross.Binding;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Android.Views;
using Android.Runtime;
using Android.Content;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Total
{
    /// <summary>
    /// The Register attribute gives the class a Java-side name, which is how layout XML can refer
    /// to this custom view.
    /// </summary>
    [Register("ctrader.DealDetailsTotalCardView")]
    public class DealDetailsTotalCardView : BindableView<DealDetailsTotalCardView, IDealDetailsTotalCardViewModel>
    {
        /// <summary>
        /// Android's layout inflater calls the context-and-attributes constructor. The null default
        /// allows creation from code.
        /// </summary>
        public DealDetailsTotalCardView(Context context, IAttributeSet? attributeSet = null) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.view_deal_details_total_card;

        #region Overrides

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsTotalCardView, IDealDetailsTotalCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Volume, quantity and direction wording arrive from the view model as ready-made
            // strings, with no converter applied here.
            bindingSet.BindText(VolumeValue, vm => vm.Volume);
            bindingSet.BindText(QuantityValue, vm => vm.Quantity);
            // DirectionString is the text shown to the user. Direction, used further down, is the
            // separate raw value that the converters turn into resources.
            bindingSet.BindText(DirectionValue, vm => vm.DirectionString);

            bindingSet.BindText(SymbolTitleTextView, vm => vm.SymbolName);
            bindingSet.BindText(SymbolDescriptionTextView, vm => vm.SymbolDescription);
            // The volume row is the only part this view can hide. Quantity, direction and the
            // symbol texts have no visibility binding here.
            bindingSet.BindVisibility(VolumeContainer, vm => vm.IsVolumeVisible);
            
            // Each converter maps the direction to an Android resource id: an image for the arrow,
            // then background resources for the title strip and the whole card.
            bindingSet.BindImageResourceFromId(BuySellArrow, vm => vm.Direction, TradeSideToDealImageIdConverter.Instance);
            bindingSet.BindBackgroundResourceId(TitleBackgroundView, vm => vm.Direction, TradeSideToDealColorResourceIdConverter.Instance);
            bindingSet.BindBackgroundResourceId(MainContainer, vm => vm.Direction, TradeSideToDealCardBackgroundResourceIdConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();

            // Only the captions are localized here. The symbol title and description come from the
            // view model and are not translated by this view.
            VolumeTitle.Text = MobileStrings.Volume;
            QuantityTitle.Text = MobileStrings.Quantity;
            DirectionTitle.Text = MobileStrings.Direction;
        }

        #endregion

        #region Views

        /// <summary>
        /// Each property calls FindViewById on every access and keeps no result, so each use looks
        /// the view up again.
        /// </summary>
        private TextView SymbolTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_SymbolTitleTextView);
        private TextView SymbolDescriptionTextView => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_SymbolDescriptionTextView);

        private ImageView BuySellArrow => FindViewById<ImageView>(Resource.Id.DealDetailsTotalCardView_BuySellArrowImageView);
        private TextView DirectionValue => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_DirectionValueTextView);
        private TextView DirectionTitle => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_DirectionTitleTextView);

        /// <summary>
        /// VolumeContainer is a plain View that wraps both the volume title and the volume value,
        /// so hiding it removes the whole row.
        /// </summary>
        private View VolumeContainer => FindViewById<View>(Resource.Id.DealDetailsTotalCardView_VolumeContainer);
        private TextView VolumeValue => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_VolumeValueTextView);
        private TextView VolumeTitle => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_VolumeTitleTextView);

        private TextView QuantityValue => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_QuantityValueTextView);
        private TextView QuantityTitle => FindViewById<TextView>(Resource.Id.DealDetailsTotalCardView_QuantityTitleTextView);

        private View TitleBackgroundView => FindViewById<View>(Resource.Id.DealDetailsTotalCardView_TitleBackgroundView);

        private View MainContainer => FindViewById<View>(Resource.Id.DealDetailsTotalCardView_MainContainer);

        #endregion
    }
}
