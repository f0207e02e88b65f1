/*
 * Card that lists a position's details as title/value pairs. Localize writes the fixed captions
 * from MobileStrings, and CreateBindings ties each value text view to a view-model property. The
 * quantity and symbol captions are bound rather than localized, because the view model supplies
 * them. Every control is a property that calls FindViewById on each access, so nothing is cached.
 * Those lookups only find views once the layout named by LayoutId is part of this view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using MvvmCross.Binding.BindingContext;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// Gives the class the stated Java-side name, so Android layouts can refer to this card by it.
    /// </summary>
    [Register("ctrader.PositionDetailsInfoCardView")]
    public class PositionDetailsInfoCardView : BindableView<PositionDetailsInfoCardView, IPositionDetailsInfoCardViewModel>
    {
        #region Construction
        /// <summary>
        /// The context/attribute-set signature is the one used when the view is inflated from XML;
        /// attributeSet defaults to null so the card can also be created in code.
        /// </summary>
        public PositionDetailsInfoCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        { }
        #endregion

        /// <summary>
        /// Sets eight static captions: the header and seven titles. SymbolTitle and
        /// CurrentQuantityTitle are left out here, because CreateBindings gives them text from the
        /// view model and a fixed string would be overwritten.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CardHeaderView.Text = Info;
            PositionIdTitle.Text = PositionID;
            CreatedTimeTitle.Text = CreatedTime;
            EntryPriceTitle.Text = EntryPrice;
            StatusTitle.Text = Status;
            LeverageTitle.Text = Leverage;
            DirectionTitle.Text = CurrentDirection;
            LastModifiedTitle.Text = LastModifiedTime;
        }

        /// <summary>
        /// Binds nine value text views to view-model properties; the mapping is by name, for
        /// example DirectionValue shows TradeSide and LastModifiedValue shows LastUpdateDateTime.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PositionDetailsInfoCardView, IPositionDetailsInfoCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(PositionIdValue, vm => vm.PositionIdString)
                      .BindText(SymbolValue, vm=>vm.SymbolName)
                      .BindText(CurrentQuantityValue, vm=>vm.Quantity)
                      .BindText( CreatedTimeValue, vm=>vm.OpenDateTime)
                      .BindText(EntryPriceValue, vm=>vm.EntryPrice)
                      .BindText(StatusValue, vm=>vm.Status)
                      .BindText(LeverageValue, vm=>vm.Leverage)
                      .BindText(DirectionValue, vm=>vm.TradeSide)
                      .BindText(LastModifiedValue, vm=>vm.LastUpdateDateTime);

            // These two titles come from the view model instead of Localize, so their wording can
            // change with the bound position.
            bindingSet.BindText(CurrentQuantityTitle, vm=>vm.QuantityTitle)
                      .BindText(SymbolTitle, vm=>vm.SymbolTitle);
        }
        #region Member Variables

        /// <summary>
        /// Each property does a fresh FindViewById on every read. It yields null if the id is
        /// missing from the inflated layout, which then fails when Text is set or bound.
        /// </summary>
        TextView CardHeaderView => FindViewById<TextView>(Resource.Id.positionViewPositionDetailsInfoHeaderTextView);

        #region Left Side
        TextView PositionIdTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoPositionIdTitleTextView);
        TextView PositionIdValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoPositionIdValueTextView);

        TextView SymbolValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoSymbolValueTextView);
        TextView SymbolTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoSymbolTitleTextView);

        TextView CurrentQuantityTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoCurrentQuantityTitleTextView);
        TextView CurrentQuantityValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoCurrentQuantityValueTextView);

        TextView CreatedTimeTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoCreatedTimeTitleTextView);
        TextView CreatedTimeValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoCreatedTimeValueTextView);
        #endregion

        #region Right Side
        TextView EntryPriceTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoEntryPriceTitleTextView);
        TextView EntryPriceValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoEntryPriceValueTextView);

        TextView StatusTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoStatusTitleTextView);
        TextView StatusValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoStatusValueTextView);

        TextView LeverageTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoLeverageTitleTextView);
        TextView LeverageValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoLeverageValueTextView);

        TextView DirectionTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoDirectionTitleTextView);
        TextView DirectionValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoDirectionValueTextView);

        TextView LastModifiedTitle => FindViewById<TextView>(Resource.Id.positionDetailsInfoLastModifiedTitleTextView);
        TextView LastModifiedValue => FindViewById<TextView>(Resource.Id.positionDetailsInfoLastModifiedValueTextView);
        #endregion
        #region Layout Id
        /// <summary>
        /// Layout resource that must contain every id looked up above; the resource name is used as
        /// it is spelled.
        /// </summary>
        protected override int LayoutId => Resource.Layout.partial_positions_postion_details_overviwe_position_info_card_view;
        #endregion
        #endregion
    }
}
