/*
 * Builds the regular-trade main card of a symbol overview: a symbol header and a panel of regular
 * trade buttons, each driven by its own sub-view-model. The two children get their view models
 * twice. Prebind assigns them directly, and CreateBindings binds them. The first assignment covers
 * the starting state, and the bindings track any later replacement of either property.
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
    [Register("ctrader.SymbolOverviewRegularTradeMainCardView")]
    public class SymbolOverviewRegularTradeMainCardView : BindableView<SymbolOverviewRegularTradeMainCardView, ISymbolOverviewRegularTradeMainCardViewModel>
    {
        // Constructors

        [UsedImplicitly]
        public SymbolOverviewRegularTradeMainCardView([NotNull] Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Constructor with attributes, the one Android calls when the view is inflated from XML.
        /// </summary>
        public SymbolOverviewRegularTradeMainCardView([NotNull] Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
        
        #region Overrides

        protected override int LayoutId => Resource.Layout.SymbolOverviewRegularTradeMainCardView_layout;

        /// <summary>
        /// Header and buttons are set from the same view model that is passed in, after
        /// base.Prebind, and the method then reports JustInTime to the base class.
        /// </summary>
        public override BindMode Prebind(ISymbolOverviewRegularTradeMainCardViewModel viewModel)
        {
            base.Prebind(viewModel);

            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            TradeButtons.DataContext = viewModel.TradeViewModel;

            return BindMode.JustInTime;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolOverviewRegularTradeMainCardView, ISymbolOverviewRegularTradeMainCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel);
            bindingSet.BindDataContext(TradeButtons, vm => vm.TradeViewModel);
        }

        #endregion

        #region Views

        /// <summary>
        /// Uses the same header id as the quick-trade card, so each card layout must define a
        /// header with this id for the lookup to find it.
        /// </summary>
        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.symbolOverview_mainTab_messages_card_header);

        /// <summary>
        /// The id and the view type both differ from the quick-trade card's: this looks up the
        /// regular-trade button content view.
        /// </summary>
        private SymbolTradeViewRegularTradeButtonsContentView TradeButtons => FindViewById<SymbolTradeViewRegularTradeButtonsContentView>(
            Resource.Id.symbolOverview_regularTrade_buttonsView);

        #endregion
    }
}
