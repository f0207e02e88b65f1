/*
 * Defines the quick-trade main tab of the symbol overview, a fragment that inflates its own layout
 * at the last inflate priority. After the base class applies its bindings, it points the embedded
 * quick-trade main card at the card view model the tab view model exposes, so the card binds to
 * that child model rather than to the tab itself.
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
  public class SymbolOverviewQuickTradeMainTabView : SymbolOverviewMainTabViewBase<SymbolOverviewQuickTradeMainTabViewModel>
  {
    protected override int LayoutId => Resource.Layout.symbol_overview_quick_trade_main_tab_view;
    
    public override InflatePriority InflatePriority { get; set; } = InflatePriority.Last;

    /// <summary>
    /// The card is looked up by resource id on every access rather than cached, so it only resolves
    /// once the layout has been inflated.
    /// </summary>
    private SymbolOverviewQuickTradeMainCardView SymbolOverviewQuickTradeMainCardView => FindViewById<SymbolOverviewQuickTradeMainCardView>(Resource.Id.symbolOverviewQuickTradeMainCardView);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SymbolOverviewQuickTradeMainTabViewModel>, SymbolOverviewQuickTradeMainTabViewModel> bindingSet)
    {
      // The base bindings run first; the card binding below is added to the same binding set.
      base.CreateBindings(view, bindingSet);
      
      bindingSet.BindDataContext(
        SymbolOverviewQuickTradeMainCardView,
        model => model.SymbolOverviewMainCardViewModel);
    }
  }
}
