/*
 * Shows the order-creation screen as a full-screen tabbed fragment. The four resource ids tell the
 * base class which layout, tab strip, ribbon and pager to use. The only binding added here drives
 * the symbol status message.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.Lifecycle;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder;

public class CreateOrderView : BaseFullScreenTabbedFragment<CreateOrderViewModel>
{
    protected override int LayoutId => Resource.Layout.TradeAppTabMasterPage_View;
    protected override int TabLayoutId => Resource.Id.TradeAppTabMasterPage_Tabs;
    protected override int RibbonViewId => Resource.Id.TradeAppTabMasterPage_RibbonView;
    protected override int ViewPager2Id => Resource.Id.TradeAppTabMasterPage_ViewPager;

    /// <summary>
    /// Looked up by id on every access rather than kept in a field.
    /// </summary>
    private SymbolStatusMessageView SymbolStatusMessageView =>
        FindViewById<SymbolStatusMessageView>(Resource.Id.TradeAppTabMasterPage_SymbolStatusMessage);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<CreateOrderViewModel>, CreateOrderViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Two things are bound from the same nested view model. Its IsMessageVisible flag drives
        // the control's visibility, and the view model itself becomes the control's data context
        // so the control's own bindings read from it. The base bindings are created first.
        bindingSet.BindVisibility(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel.IsMessageVisible).BindDataContext(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel);
    }    
}
