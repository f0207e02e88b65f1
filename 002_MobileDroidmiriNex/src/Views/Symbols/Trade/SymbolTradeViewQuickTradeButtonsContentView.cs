/*
 * Shows quick-trade sell and buy buttons, with a size control, for a symbol driven by an
 * ISymbolQuickTradeViewModel. Prebind copies quotes, trend directions, the sentiment flag and
 * command enablement directly onto the buttons, and attaches interim click listeners.
 * CreateBindings then disposes those listeners and replaces all of this with fluent bindings. The
 * sell button follows the bid side and the buy button follows the ask side. The two listener
 * fields are the only state shared between these steps, and they are also released when the layout
 * detaches.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
	[Register("mirinex.SymbolTradeViewQuickTradeButtonsContentView")]
	public class SymbolTradeViewQuickTradeButtonsContentView : BindableConstraintView<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel>
	{
		private QuickTradeButton QuickTradeSellButton => FindViewById<QuickTradeButton>(Resource.Id.QuickTradeSellButton);
		private QuickTradeButton QuickTradeBuyButton => FindViewById<QuickTradeButton>(Resource.Id.QuickTradeBuyButton);
		private QuickTradeSizeControl QuickTradeSizeControl => FindViewById<QuickTradeSizeControl>(Resource.Id.QuickTradeSizeControl);

		[UsedImplicitly]
		public SymbolTradeViewQuickTradeButtonsContentView(Context context) : base(context, null)
		{
		}

		public SymbolTradeViewQuickTradeButtonsContentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		/// <summary>
		/// These hold the listeners created in Prebind, kept only so they can be disposed once the
		/// bindings or detachment make them unnecessary.
		/// </summary>
		private ViewClickListener _sellButtonClickListener;
		private ViewClickListener _buyButtonClickListener;

		protected override int LayoutId => Resource.Layout.symbol_trade_view_quick_trade_buttons_content_view;

		public override BindMode Prebind(ISymbolQuickTradeViewModel viewModel)
		{
			base.Prebind(viewModel);
			_logger.Info($"CTXM-5546 {nameof(Prebind)} got {viewModel}");
			// QuotesViewModel may be null here; the buttons then keep whatever quote and trend
			// they already had until the bindings supply new ones.
			if (viewModel.QuotesViewModel != null)
			{
				QuickTradeSellButton.TrendDirection = viewModel.QuotesViewModel.BidDirection;
				QuickTradeSellButton.Quote = viewModel.QuotesViewModel.Bid;
				QuickTradeBuyButton.TrendDirection = viewModel.QuotesViewModel.AskDirection;
				QuickTradeBuyButton.Quote = viewModel.QuotesViewModel.Ask;
			}
			_logger.Info($"CTXM-5546 {nameof(Prebind)} after set Buttons Properties and {viewModel}!=null");
				
			QuickTradeSellButton.ShowMarketSentiments = viewModel.ShowMarketSentiments;
			QuickTradeBuyButton.ShowMarketSentiments = viewModel.ShowMarketSentiments;
			
			// Enabled state is a one-time snapshot of CanExecute; BindSingleClickAndEnability in
			// CreateBindings keeps it current afterwards.
			QuickTradeSellButton.Enabled = viewModel.SellCommand.CanExecute();
			QuickTradeBuyButton.Enabled = viewModel.BuyCommand.CanExecute();
			_logger.Info($"CTXM-5546 {nameof(Prebind)} after set Buttons Commands and {viewModel}!=null and {viewModel.SellCommand}!=null");

			_sellButtonClickListener = QuickTradeSellButton.PrebindClick(viewModel.SellCommand);
			_buyButtonClickListener = QuickTradeBuyButton.PrebindClick(viewModel.BuyCommand);
			_logger.Info($"CTXM-5546 {nameof(Prebind)} after Prebind Clicks and {viewModel}!=null");
			QuickTradeSizeControl.DataContext = viewModel.SizeViewModel;

			return BindMode.WithChildren;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// Disposes the Prebind listeners first, so their click handling does not run alongside
			// the single-click bindings below.
			DisposeClickListeners();

			// Sell mirrors the bid side (BidDirection and Bid) and buy mirrors the ask side, while
			// single and double taps go to separate commands.
			bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.TrendDirection = value, vm => vm.QuotesViewModel.BidDirection);
			bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Bid);
			bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.ShowMarketSentiments = value, vm => vm.ShowMarketSentiments);
			bindingSet.BindSingleClickAndEnability(QuickTradeSellButton, vm => vm.SellCommand);
			bindingSet.BindDoubleClick(QuickTradeSellButton, vm => vm.SellDoubleTapCommand);
			
			bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Ask);
			bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.TrendDirection = value, vm => vm.QuotesViewModel.AskDirection);
			bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.ShowMarketSentiments = value, vm => vm.ShowMarketSentiments);
			bindingSet.BindSingleClickAndEnability(QuickTradeBuyButton, vm => vm.BuyCommand);
			bindingSet.BindDoubleClick(QuickTradeBuyButton, vm => vm.BuyDoubleTapCommand);
			
			// AllowEdit is pushed onto the size control separately from its data context, and it
			// comes from the parent view model rather than from SizeViewModel.
			bindingSet.BindDataContext(QuickTradeSizeControl, vm => vm.SizeViewModel);
			bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.AllowEdit = value, vm => vm.AllowEdit);
		}

		/// <summary>
		/// The listeners are disposed before the base detach logic runs; the null-conditional calls
		/// make this a no-op if CreateBindings has already cleared them.
		/// </summary>
		protected override void OnLayoutDetachedFromWindow()
		{
			DisposeClickListeners();
			base.OnLayoutDetachedFromWindow();
		}

		private void DisposeClickListeners()
		{
			// Each field is set to null after Dispose, so a later call, such as on detach after
			// CreateBindings, does not dispose the same listener twice.
			_sellButtonClickListener?.Dispose();
			_sellButtonClickListener = null;
			_buyButtonClickListener?.Dispose();
			_buyButtonClickListener = null;
		}

		protected override void Localize()
		{
			base.Localize();
			// The buttons produce their own side labels, so localizing means asking each one to
			// refresh its text rather than assigning a string here.
			QuickTradeSellButton.UpdateTradeSideText();
			QuickTradeBuyButton.UpdateTradeSideText();
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SymbolTradeViewQuickTradeButtonsContentView));
	}
}
