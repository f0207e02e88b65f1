/*
 * Shows the volume section of a deal's details from an IDealDetailsVolumeCardViewModel: filled,
 * opening and requested sizes, closing and filled USD volumes, and client buy and sell volumes.
 * The three size rows take both their caption and their value from the view model, so their
 * wording can differ from deal to deal. The remaining captions are fixed and are set in Localize.
 * Two ConstraintLayout groups let the view model hide the USD volume rows and the client buy and
 * sell rows as blocks. The size rows carry no visibility binding.
 */
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume;
using MvvmCross.Binding;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using AndroidX.ConstraintLayout.Widget;
using Android.Runtime;
using Android.Content;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Volume
{
    /// <summary>
    /// The Register attribute gives the class a Java-side name, which is how layout XML can refer
    /// to this custom view.
    /// </summary>
    [Register("ctrader.DealDetailsVolumeCardView")]
    public class DealDetailsVolumeCardView : BindableView<DealDetailsVolumeCardView, IDealDetailsVolumeCardViewModel>
    {
        /// <summary>
        /// Android's layout inflater calls the context-and-attributes constructor. The null default
        /// allows creation from code.
        /// </summary>
        public DealDetailsVolumeCardView(Context context, IAttributeSet? attributeSet = null) : base(context, attributeSet) { }

        /// <summary>
        /// Every id used by the lookup properties below must be defined in this layout resource.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_deal_details_volume_card;

        #region Overrides

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsVolumeCardView, IDealDetailsVolumeCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The size captions are bound here, not localized, so the view model decides their
            // text. The views say Quantity where the view-model properties say Size, and they pair
            // up by row: filled, opening, requested.
            bindingSet.BindText(FilledQuantityTitleTextView, model => model.FilledSizeTitle);
            bindingSet.BindText(OpeningQuantityTitleTextView, model => model.OpeningSizeTitle);
            bindingSet.BindText(RequestedQuantityTitleTextView, model => model.RequestedSizeTitle);

            bindingSet.BindText(FilledQuantityValueTextView, model => model.FilledSizeValue);
            bindingSet.BindText(OpeningQuantityValueTextView, model => model.OpeningSizeValue);
            bindingSet.BindText(RequestedQuantityValueTextView, model => model.RequestedSizeValue);

            // The USD volume and client buy and sell rows get fixed captions from Localize, so
            // only their values are bound.
            bindingSet.BindText(ClosingUsdVolumeValueTextView, model => model.ClosingUsdVolume);
            bindingSet.BindText(FilledUsdVolumeValueTextView, model => model.FilledUsdVolume);

            bindingSet.BindText(ClientBuysValueTextView, model => model.ClientBuysVolume);
            bindingSet.BindText(ClientSellsValueTextView, model => model.ClientSellsVolume);

            // Each flag sets the visibility of a whole Group, so every title and value that group
            // references in the layout appears or disappears together.
            bindingSet.BindVisibility(UsdVolumesGroup, model => model.AreUsdVolumesVisible);
            bindingSet.BindVisibility(ClientBuysSellsGroup, model => model.AreBuySellFieldsVisible);
        }

        protected override void Localize()
        {
            base.Localize();

            // Only the captions not bound in CreateBindings are set here. The three size captions
            // are left to the bindings above.
            CardTitleView.Text = MobileStrings.Volume;
            ClosingUsdVolumeTitleTextView.Text = MobileStrings.DealDetails_ClosingUSDVolume;
            FilledUsdVolumeTitleTextView.Text = MobileStrings.FilledUSDVolume;
            ClientBuysTitleTextView.Text = MobileStrings.ClientBuys;
            ClientSellsTitleTextView.Text = MobileStrings.ClientSells;
        }

        #endregion

        #region Views

        /// <summary>
        /// Each property calls FindViewById on every access and keeps no result, so each use looks
        /// the view up again.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_CardTitleTextView);
        private TextView FilledQuantityTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_FilledQuantityTitleTextView);
        private TextView FilledQuantityValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_FilledQuantityValueTextView);
        private TextView OpeningQuantityTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_OpeningQuantityTitleTextView);
        private TextView OpeningQuantityValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_OpeningQuantityValueTextView);
        private TextView ClosingUsdVolumeTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_ClosingUsdVolumeTitleTextView);
        private TextView ClosingUsdVolumeValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_ClosingUsdVolumeValueTextView);
        private TextView RequestedQuantityTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_RequestedQuantityTitleTextView);
        private TextView RequestedQuantityValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_RequestedQuantityValueTextView);
        private TextView FilledUsdVolumeTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_FilledUsdVolumeTitleTextView);
        private TextView FilledUsdVolumeValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_FilledUsdVolumeValueTextView);
        private TextView ClientBuysTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_ClientBuysTitleTextView);
        private TextView ClientBuysValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_ClientBuysValueTextView);
        private TextView ClientSellsTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_ClientSellsTitleTextView);
        private TextView ClientSellsValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsVolumeCardView_ClientSellsValueTextView);
        /// <summary>
        /// Groups are ConstraintLayout helpers that show nothing themselves. The layout, not this
        /// class, defines which rows each group covers.
        /// </summary>
        private Group ClientBuysSellsGroup => FindViewById<Group>(Resource.Id.DealDetailsVolumeCardView_ClientBuysSellsGroup);
        private Group UsdVolumesGroup => FindViewById<Group>(Resource.Id.DealDetailsVolumeCardView_UsdVolumesGroup);

        #endregion
    }
}
