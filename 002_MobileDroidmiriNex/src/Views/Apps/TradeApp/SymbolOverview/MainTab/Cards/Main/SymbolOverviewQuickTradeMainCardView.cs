/*
 * Builds the quick-trade main card of a symbol overview: a symbol header and a panel of
 * quick-trade buttons, each a child view with its own sub-view-model. Prebind hands each child its
 * sub-view-model directly. CreateBindings then binds the same two properties, so the children
 * follow any later replacement of those properties on the card's view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    /// <summary>
    /// The Register name is the Java class name Android sees for this view, so layouts that refer
    /// to the view by that name depend on it staying the same.
    /// </summary>
    [Register("ctrader.SymbolOverviewQuickTradeMainCardView")]
    public class SymbolOverviewQuickTradeMainCardView : BindableView<SymbolOverviewQuickTradeMainCardView, ISymbolOverviewQuickTradeMainCardViewModel>
    {
        // Constructors

        [UsedImplicitly]
        public SymbolOverviewQuickTradeMainCardView([NotNull] Context context)
            : base(context, null)
        {
        }

        public SymbolOverviewQuickTradeMainCardView([NotNull] Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
        
        #region Overrides

        protected override int LayoutId => Resource.Layout.SymbolOverviewQuickTradeMainCardView_layout;

        /// <summary>
        /// Sets both children straight from the incoming view model rather than waiting for the
        /// binding set, then returns JustInTime to the base class.
        /// </summary>
        public override BindMode Prebind(ISymbolOverviewQuickTradeMainCardViewModel viewModel)
        {
            base.Prebind(viewModel);

            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            QuickTradeButtons.DataContext = viewModel.TradeViewModel;

            return BindMode.JustInTime;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolOverviewQuickTradeMainCardView, ISymbolOverviewQuickTradeMainCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel);
            bindingSet.BindDataContext(QuickTradeButtons, vm => vm.TradeViewModel);
        }

        #endregion

        #region Views

        /// <summary>
        /// Looked up through FindViewById on every access, not cached; if the card layout lacks
        /// this id, the lookup returns no view and the Prebind assignment fails.
        /// </summary>
        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.symbolOverview_mainTab_messages_card_header);

        private SymbolTradeViewQuickTradeButtonsContentView QuickTradeButtons => FindViewById<SymbolTradeViewQuickTradeButtonsContentView>(
            Resource.Id.symbolOverview_quickTrade_buttonsView);

        #endregion
    }
}
