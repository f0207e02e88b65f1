/*
 * Wraps the symbol trade view in a sheet for the full-screen chart. The sheet's only binding hands
 * the inner trade view the trade-with-info view model exposed by the sheet's view model. The trade
 * view's own bindings then work against whichever instance that property currently holds. The
 * sheet adds the keyboard-hiding flag on top of what the inner view does.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Symbols.Trade;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Gives the class a fixed Java name so the layout XML and the Android runtime can refer to it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("ctrader.ChartSymbolTradeSheetView")]
    public sealed class ChartSymbolTradeSheetView
        : BindableView<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel>
    {
        public ChartSymbolTradeSheetView(Context context) : base(context, null)
        {
        }

        public ChartSymbolTradeSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Opts this sheet in to the base view's hide-keyboard-on-touch behaviour, which is off
        /// unless a subclass returns true here.
        /// </summary>
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;
        public override InflatePriority InflatePriority => InflatePriority.Medium;
        protected override int LayoutId => Resource.Layout.ChartSymbolTradeSheetView;

        /// <summary>
        /// Found by id on each access, so it must be present in the ChartSymbolTradeSheetView
        /// layout.
        /// </summary>
        private SymbolTradeView SymbolTradeView => FindViewById<SymbolTradeView>(Resource.Id.symbolTradeView);
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Only the data context is passed down; all trade controls and their bindings live in
            // SymbolTradeView.
            bindingSet
                .BindDataContext<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel,
                    ISymbolTradeWithInfoViewModel, ISymbolTradeWithInfoViewModel>(SymbolTradeView,
                    vm => vm.SymbolTradeWithInfoViewModel);
        }
    }
}
