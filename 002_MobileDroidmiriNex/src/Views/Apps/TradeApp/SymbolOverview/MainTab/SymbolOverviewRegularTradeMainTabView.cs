/*
 * Defines the regular-trade main tab of the symbol overview, a fragment that inflates its own
 * layout at the last inflate priority. After the base class applies its bindings, it sets the
 * regular-trade main card's data context to the tab view model's card view model, so everything
 * inside the card binds against that child model.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab
{
  public class SymbolOverviewRegularTradeMainTabView : SymbolOverviewMainTabViewBase<SymbolOverviewRegularTradeMainTabViewModel>
  {
    protected override int LayoutId => Resource.Layout.symbol_overview_regular_trade_main_tab_view;
    
    public override InflatePriority InflatePriority { get; set; } = InflatePriority.Last;

    /// <summary>
    /// The card is found by id on every access and is not cached, so it is only valid after the
    /// layout has been inflated.
    /// </summary>
    private SymbolOverviewRegularTradeMainCardView SymbolOverviewRegularTradeMainCardView => FindViewById<SymbolOverviewRegularTradeMainCardView>(Resource.Id.symbolOverviewRegularTradeMainCardView);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SymbolOverviewRegularTradeMainTabViewModel>, SymbolOverviewRegularTradeMainTabViewModel> bindingSet)
    {
      // Base bindings go first, and the card binding is added to the same binding set after them.
      base.CreateBindings(view, bindingSet);
      
      bindingSet.BindDataContext(
        SymbolOverviewRegularTradeMainCardView,
        model => model.SymbolOverviewMainCardViewModel);
    }
  }
}
