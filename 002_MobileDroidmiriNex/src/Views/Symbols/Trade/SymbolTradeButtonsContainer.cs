/*
 * Hosts the quick-trade and regular-trade button panels for a symbol's trade screen and shows only
 * one of them at a time, based on the view model's IsQuickTradeEnabled flag. Each panel gets its
 * own child view model as its data context, taken from the parent trade view model. Prebind hides
 * the progress bar before the base binding setup runs. Child views are looked up in the inflated
 * layout each time they are used.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("mirinex.SymbolTradeButtonsContainer")]
    public class SymbolTradeButtonsContainer : BindableView<SymbolTradeButtonsContainer, ISymbolTradeViewModel>
    {
        [UsedImplicitly]
        public SymbolTradeButtonsContainer(Context context) : base(context, null)
        {
        }

        #region Constructors

        public SymbolTradeButtonsContainer(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        #endregion

        protected override int LayoutId => Resource.Layout.view_trade_action_button_panel;

        /// <summary>
        /// The progress bar is hidden before the base class runs, and whatever BindMode the base
        /// returns is passed back unchanged.
        /// </summary>
        public override BindMode Prebind(ISymbolTradeViewModel viewModel)
        {
            ProgressBar.Visibility = false.ToViewState();

            return base.Prebind(viewModel);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeButtonsContainer, ISymbolTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each panel is bound to a sub view model rather than the whole trade view model, so
            // the panel's own bindings resolve against QuickTradeViewModel or
            // RegularTradeViewModel.
            bindingSet.BindDataContext<SymbolTradeButtonsContainer, ISymbolTradeViewModel, ISymbolQuickTradeViewModel, ISymbolQuickTradeViewModel>(
                QuickTradeButtons, vm => vm.QuickTradeViewModel);
            bindingSet.BindDataContext<SymbolTradeButtonsContainer, ISymbolTradeViewModel, ISymbolRegularTradeViewModel, ISymbolRegularTradeViewModel>(
                RegularButtons, vm => vm.RegularTradeViewModel);

            // Both panels follow the same flag, one directly and one inverted, so switching quick
            // trade on or off swaps which panel is visible.
            bindingSet.BindVisibility(QuickTradeButtons, vm => vm.IsQuickTradeEnabled);
            bindingSet.BindInvertedVisibility(RegularButtons, vm => vm.IsQuickTradeEnabled);
        }

        #region Views

        /// <summary>
        /// These properties call FindViewById on every access and keep no reference to the view.
        /// </summary>
        private SymbolTradeViewQuickTradeButtonsContentView QuickTradeButtons =>
            FindViewById<SymbolTradeViewQuickTradeButtonsContentView>(Resource.Id.quick_trade_buttons);

        private SymbolTradeViewRegularTradeButtonsContentView RegularButtons =>
            FindViewById<SymbolTradeViewRegularTradeButtonsContentView>(Resource.Id.regular_trade_buttons);

        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);

        #endregion
    }
}
