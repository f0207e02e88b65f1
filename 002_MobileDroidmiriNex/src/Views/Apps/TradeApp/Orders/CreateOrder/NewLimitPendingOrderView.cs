/*
 * Shows the limit pending order tab. It fills its controls in two ways. Prebind waits for the view
 * model's Initialization and then copies each current value once onto the views, setting selection
 * through the same converter instances the live bindings use. CreateBindings wires the same view
 * and view-model pairs as bindings. Both paths install the symbol item view factories before any
 * symbols reach the selector. Child controls take nested view models as their data context, and
 * Localize fills the header text and comment hint.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using CoreApplication = Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder;

public class NewLimitPendingOrderView : NewOrderTabFragmentBase<NewLimitPendingOrderTabWrapperViewModel>
{
	/// <summary>
	/// One static logger shared by every instance. It is used only to trace the blocking wait in
	/// Prebind.
	/// </summary>
	private static readonly Core.Framework.Extension.Application.Instrumentation.Log.ILogger _logger = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(className: nameof(NewLimitPendingOrderView));

	protected override int LayoutId => Resource.Layout.CreateOrder_TradeTab_LimitPendingTab;

	/// <summary>
	/// This and each control property below resolve the view by id on every access. None is cached.
	/// </summary>
	private ComboBox SymbolSelector => FindViewById<ComboBox>(Resource.Id.TradeTabsFragment_SymbolSelector);

	private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.NewLimitPendingOrderTabPage_EntryPriceControl);

	private PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.NewLimitPendingOrderTabPage_PendingOrderExpiryControl);

	private SymbolTakeProfitControl SymbolTakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.NewLimitPendingOrderTabPage_SymbolTakeProfitControl);

	private SymbolStopLossControl SymbolStopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.NewLimitPendingOrderTabPage_SymbolStopLossControl);

	private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.NewLimitPendingOrderTabPage_SellSelectableButton);

	private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.NewLimitPendingOrderTabPage_BuySelectableButton);

	private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.NewLimitPendingOrderTabPage_CommentDecoratedEditText);

	private TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.NewLimitPendingOrderTabPage_BidAskTextView);

	private TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.NewLimitPendingOrderTabPage_ChangeHighLowTextView);

	private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.NewLimitPendingOrderTabPage_SizeWithExpectedMarginControl);

	private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.TradeTabsFragment_SymbolSelectorHeaderTextView);

	/// <summary>
	/// Gives the base class this layout's place-order button.
	/// </summary>
	protected override global::AndroidX.ConstraintLayout.Widget.ConstraintLayout PlaceOrderButton => View.FindViewById<global::AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.NewLimitPendingOrderTabPage_PlaceOrderButton);

	protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewLimitPendingOrderTabWrapperViewModel>, NewLimitPendingOrderTabWrapperViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// The item view factories are installed before BindComboBox supplies Symbols, so both the
		// dropdown rows and the closed selection are built as SymbolSelectorItemView.
		SetSymbolSelectorAdapterItemViewCreator();
		bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
		bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);
		bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);
		bindingSet.BindDataContext(SymbolTakeProfitControl, vm => vm.TakeProfitViewModel);
		bindingSet.BindDataContext(SymbolStopLossControl, vm => vm.StopLossViewModel);
		// As in Prebind, the sell button shows the bid and the buy button the ask.
		bindingSet.BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid);
		// Only the sell button's Enabled state is bound. The buy button has no Enabled binding
		// here or in Prebind.
		bindingSet.BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled);
		// Both buttons read the one TradeSide value, each through its own converter. A single side
		// change therefore updates both selections.
		bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);
		bindingSet.BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask);
		bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);
		bindingSet.BindProperty(CommentEditText, v => v.Text, vm => vm.Comment);
		bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);
		// The change, high and low line is bound to the nested view model's Value. Prebind copies
		// the same Value once.
		bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);
		bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);
	}

	/// <summary>
	/// The same factory serves both the dropdown rows and the shown selected item. The calls chain
	/// on what SetDropdownItemViewCreator returns.
	/// </summary>
	private void SetSymbolSelectorAdapterItemViewCreator()
	{
		SymbolSelector.Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
			.SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
	}

	protected override void Localize(View view)
	{
		base.Localize(view);
		// The header text is resolved through the root resolver each time Localize runs. The hint
		// comes from the static MobileStrings.
		SymbolSelectorHeaderTextView.Text = CoreApplication.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
		CommentEditText.Hint = MobileStrings.Comment;
	}

	public override Mobile.Droid.Infrastructure.Views.BindMode Prebind(NewLimitPendingOrderTabWrapperViewModel viewModel)
	{
		_logger.Info("Start to wait ViewModel initialization");
		// Blocks the calling thread until Initialization completes. Every value read below is
		// therefore taken after initialization rather than before.
		viewModel.Initialization.Wait();
		_logger.Info("ViewModel initialization wait completed");
		base.Prebind(viewModel);
		// Needed again here because Prebind fills the selector directly, without going through
		// CreateBindings.
		SetSymbolSelectorAdapterItemViewCreator();
		// ItemsSource is assigned before SelectedItem, so the selection is set against the list
		// already in place.
		SymbolSelector.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
		SymbolSelector.SelectedItem = viewModel.SymbolSelectorViewModel.SelectedSymbol;
		EntryPriceControl.DataContext = viewModel.EntryPriceViewModel;
		PendingOrderExpiryControl.DataContext = viewModel.ExpiryViewModel;
		SymbolTakeProfitControl.DataContext = viewModel.TakeProfitViewModel;
		SymbolStopLossControl.DataContext = viewModel.StopLossViewModel;
		SellButton.Quote = viewModel.SymbolQuotesViewModel.Bid;
		SellButton.Enabled = viewModel.IsSellEnabled;
		// Calls Convert on the same converter instances the bindings use. The first values shown
		// therefore match what the live bindings would produce.
		SellButton.IsSelected = TradeSideSellToTrueBuyToFalseConverter.Instance.Convert(viewModel.TradeSide);
		BuyButton.Quote = viewModel.SymbolQuotesViewModel.Ask;
		BuyButton.IsSelected = TradeSideBuyToTrueSellToFalseConverter.Instance.Convert(viewModel.TradeSide);
		BidAskTextView.Text = viewModel.SymbolQuotesViewModel.BidAskDescription;
		CommentEditText.Text = viewModel.Comment;
		ChangeHighLowTextView.Text = viewModel.ChangeHighLowDescriptionViewModel.Value;
		SizeWithExpectedMarginControl.DataContext = viewModel.SizeWithExpectedMarginViewModel;
		// Native is returned only after every value above has been applied by hand.
		return Mobile.Droid.Infrastructure.Views.BindMode.Native;
	}
}
