/*
 * Binds the details tab of the modify-position screen, which is made of five card views. Each card
 * gets one card view model from the tab's view model as its data context. The base bindings are
 * added first. The cards are looked up by resource id each time their properties are read.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionDetailsView : TabFragment<ModifyPositionDetailsTabViewModel>
    {    
        protected override int LayoutId => Resource.Layout.modify_position_details_tab_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ModifyPositionDetailsTabViewModel>, ModifyPositionDetailsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each card only receives a data context here; what it shows depends on the card view
            // model it is given.
            bindingSet.BindDataContext(InfoCardView, model => model.InfoCard);
            bindingSet.BindDataContext(ProtectionsCardView, model => model.ProtectionsCard);
            // The view model property is spelled UnrealizedPnLCard with a capital L, unlike the
            // view's UnrealizedPnlCardView.
            bindingSet.BindDataContext(UnrealizedPnlCardView, model => model.UnrealizedPnLCard);
            // The realized PnL card takes ProfitCard. The names differ, so trace this card's data
            // through ProfitCard.
            bindingSet.BindDataContext(RealizedPnlCardView, model => model.ProfitCard);
            bindingSet.BindDataContext(AdditionalInfoCardView, model => model.AdditionalInfoCard);
        }

        PositionDetailsInfoCardView InfoCardView => FindViewById<PositionDetailsInfoCardView>(Resource.Id.modifyPositionDetailsTabViewInfoCardView);
        PositionDetailsProtectionsCardView ProtectionsCardView => FindViewById<PositionDetailsProtectionsCardView>(Resource.Id.modifyPositionDetailsTabViewProtectionsCardView);
        PositionDetailsUnrealizedPnlCardView UnrealizedPnlCardView => FindViewById<PositionDetailsUnrealizedPnlCardView>(Resource.Id.modifyPositionDetailsTabViewUnrealizedPnlCardView);
        PositionDetailsRealizedPnlCardView RealizedPnlCardView => FindViewById<PositionDetailsRealizedPnlCardView>(Resource.Id.modifyPositionDetailsTabViewRealizedPnlCardView);
        PositionDetailsAdditionalInfoCardView AdditionalInfoCardView => FindViewById<PositionDetailsAdditionalInfoCardView>(Resource.Id.modifyPositionDetailsTabViewAdditionalInfoCardView);
    }
}
