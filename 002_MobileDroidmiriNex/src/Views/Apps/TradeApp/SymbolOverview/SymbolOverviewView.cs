/*
 * Hosts the symbol overview as a full-screen tabbed fragment. It hands its base class the resource
 * ids of the tab layout, ribbon, ViewPager2 and progress bar, which the base uses to build the
 * tabs. On top of that it binds a status message view, whose visibility follows the message view
 * model's IsMessageVisible flag and whose data context is that same message view model.
 */
using Android.Content.Res;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview
{
  public class SymbolOverviewView : BaseFullScreenTabbedFragment<SymbolOverviewViewModel>
  {
    protected override int LayoutId => Resource.Layout.symbol_overview_view;
    
    /// <summary>
    /// These ids must match elements inside the symbol_overview_view layout, because the base class
    /// looks them up there.
    /// </summary>
    protected override int TabLayoutId => Resource.Id.symbolOverviewTabLayout;
    protected override int RibbonViewId => Resource.Id.symbolOverviewRibbonView;
    protected override int ViewPager2Id => Resource.Id.symbolOverviewViewPager2;
    protected override int ProgressBarId => Resource.Id.smallProgressBar;
    
    private SymbolStatusMessageView SymbolStatusMessageView => FindViewById<SymbolStatusMessageView>(Resource.Id.symbolStatusMessageView);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SymbolOverviewViewModel>, SymbolOverviewViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);

      // Visibility and data context are bound to the same child view model, so the message view is
      // shown or hidden by that model's flag.
      bindingSet
        .BindVisibility(
          SymbolStatusMessageView,
          model => model.SymbolStatusMessageViewModel.IsMessageVisible)
        .BindDataContext(
          SymbolStatusMessageView,
          model => model.SymbolStatusMessageViewModel);
    }
  }
}
