/*
 * Shows sell and buy trade buttons for a regular trade view model. Each button gets a quote and
 * trend direction from the bid or ask side and is wired to the sell or buy command. Prebind copies
 * the current values onto the buttons directly and attaches temporary click listeners.
 * CreateBindings then drops those listeners and sets up bindings that keep quotes, trends, clicks
 * and enabled state current. Detaching from the window releases any listeners still held.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
	[Register("mirinex.SymbolTradeViewRegularTradeButtonsContentView")]
	public class SymbolTradeViewRegularTradeButtonsContentView : BindableView<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel>
	{
		[UsedImplicitly]
		public SymbolTradeViewRegularTradeButtonsContentView(Context context) : base(context, null)
		{
		}

		public SymbolTradeViewRegularTradeButtonsContentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.SymbolTradeViewRegularTradeButtonsContentView;

		/// <summary>
		/// Gives the buttons their values at once, before bindings exist. The enabled state comes
		/// from CanExecute at this moment, and clicks go through PrebindClick. Those listeners are
		/// kept in fields so they can be disposed later.
		/// </summary>
		public override BindMode Prebind(ISymbolRegularTradeViewModel viewModel)
		{
			base.Prebind(viewModel);

			SellButton.TrendDirection = viewModel.SymbolInfoViewModel.BidDirection;
			SellButton.Quote = viewModel.SymbolInfoViewModel.Bid;

			BuyButton.TrendDirection = viewModel.SymbolInfoViewModel.AskDirection;
			BuyButton.Quote = viewModel.SymbolInfoViewModel.Ask;

			SellButton.Enabled = viewModel.SellCommand.CanExecute();
			BuyButton.Enabled = viewModel.BuyCommand.CanExecute();

			_sellButtonClickListener = SellButton.PrebindClick(viewModel.SellCommand);
			_buyButtonClickListener = BuyButton.PrebindClick(viewModel.BuyCommand);

			return BindMode.Binding;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The Prebind listeners are released first so the buttons don't keep them next to the
			// click bindings added below.
			DisposeClickListeners();

			bindingSet
					.BindOneWay(SellButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Bid)
					.BindOneWay(SellButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.BidDirection)
					.BindClickAndEnability(SellButton, vm => vm.SellCommand);

			bindingSet
					.BindOneWay(BuyButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Ask)
					.BindOneWay(BuyButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.AskDirection)
					.BindClickAndEnability(BuyButton, vm => vm.BuyCommand);
		}

		protected override void OnLayoutDetachedFromWindow()
		{
			// Also covers a detach that happens before CreateBindings ran, while the Prebind
			// listeners are still held.
			DisposeClickListeners();
			base.OnLayoutDetachedFromWindow();
		}

		/// <summary>
		/// Nulls each field after disposing it, so a second call finds nothing and does nothing.
		/// </summary>
		private void DisposeClickListeners()
		{
			_sellButtonClickListener?.Dispose();
			_sellButtonClickListener = null;

			_buyButtonClickListener?.Dispose();
			_buyButtonClickListener = null;
		}

		private TradeButtonBase SellButton => _sellButton ?? (_sellButton = FindViewById<TradeButtonBase>(Resource.Id.sellButton));
		private TradeButtonBase BuyButton => _buyButton ?? (_buyButton = FindViewById<TradeButtonBase>(Resource.Id.buyButton));

		private TradeButtonBase _sellButton;
		private TradeButtonBase _buyButton;

		private Extensions.ViewClickListener _sellButtonClickListener;
		private Extensions.ViewClickListener _buyButtonClickListener;
	}
}
