/*
 * Builds the main tab of the position modification screen by inflating its layout and wiring each
 * control to IModifyPositionMainTabViewModel through MvvmCross fluent bindings. Direction, size,
 * profit and loss, margin, entry price and bid/ask flow from the view model into the widgets, and
 * the Buy/Sell toggles write the chosen direction back. The Double, Reverse, Close and sticky
 * buttons each invoke a view model command and follow whether it can execute. Static captions are
 * filled in Localize, apart from the bindings, and every widget is looked up from the inflated
 * view on each access.
 */
using System;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Orders.Modify.Position;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
	using Mobile.Droid.miriNex.Bindings;
	using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
	using TextView = Android.Widget.TextView;

	public class ModifyPositionMainTabView : TabFragment<IModifyPositionMainTabViewModel>
	{
		/// <summary>
		/// Settable auto-property; only its starting value, High, is chosen here.
		/// </summary>
		public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;
		protected override int LayoutId => Resource.Layout.ModifyPositionMainTabView;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IModifyPositionMainTabViewModel>, IModifyPositionMainTabViewModel> bindingSet)
		{
			// The base bindings are created first, then the tab-specific ones are added to the
			// same set.
			base.CreateBindings(view, bindingSet);

			// Buy and Sell both bind two-way to Direction through opposite converters, so choosing
			// one writes Direction and the other's selection follows from it. Both take their
			// enablement from whether ReverseCommand can execute.
			bindingSet.BindIsSelected(BuyButton, vm => vm.Direction, TradeSideBuyToTrueSellToFalseConverter.Instance, MvxBindingMode.TwoWay)
				.BindEnabilityFromCommandExecutability(BuyButton, vm => vm.ReverseCommand);

			bindingSet.BindIsSelected(SellButton, vm => vm.Direction, TradeSideSellToTrueBuyToFalseConverter.Instance, MvxBindingMode.TwoWay)
				.BindEnabilityFromCommandExecutability(SellButton, vm => vm.ReverseCommand);

			// The size control gets the nested SizeViewModelWithDescription as its data context,
			// so its own bindings resolve against that object rather than this tab's view model.
			bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModelWithDescription);

			// The text shows the preformatted NetProfitText, while the color is derived from the
			// raw NetProfit decimal through DecimalToColorConverter.
			bindingSet.BindText(PnLTextView, vm => vm.PositionViewModel.NetProfitText)
				.BindTextColor(PnLTextView, vm => vm.PositionViewModel.NetProfit, DecimalToColorConverter.Instance, 222);

			bindingSet.BindText(MarginTextView, vm => vm.PositionViewModel.MarginText);

			// Each action button both runs its command on click and is enabled by that command's
			// executability.
			bindingSet.BindClickAndEnabilityIgnoreQuickClick(DoublePositionButton, vm => vm.DoubleCommand);
			bindingSet.BindClickAndEnabilityIgnoreQuickClick(ReversePositionButton, vm => vm.ReverseCommand);
			// The Close caption is built by passing EstimatedClosePrice into the localized Close_0
			// format string, so it is rebuilt whenever that price changes.
			bindingSet.BindClickAndEnabilityIgnoreQuickClick(ClosePositionButton, vm => vm.CloseCommand)
				.BindText(ClosePositionButton, vm => vm.PositionViewModel.EstimatedClosePrice, StringFormatConverter.Instance, MobileStrings.Close_0);
			
			// Each label is a localized format string with one placeholder filled by the bound
			// value, for example EntryPrice_0 filled with the position's entry price.
			bindingSet.BindText(EntryPriceTextView, vm => vm.PositionViewModel.EntryPrice, StringFormatConverter.Instance, MobileStrings.EntryPrice_0);
			bindingSet.BindText(BidTextView, vm => vm.SymbolInfoViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0);
			bindingSet.BindText(AskTextView, vm => vm.SymbolInfoViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0);

			// The sticky button's background is applied by a custom StickyButtonBackgroundBinding
			// fed with StickyButtonState, not by a standard view property.
			bindingSet.Bind(StickyButton)
				.ForTargetBindingFactory(v => new StickyButtonBackgroundBinding(v))
				.To(vm => vm.StickyButtonState);

			// Both text lines take their color from the same StickyButtonState that drives the
			// background, so text and background change together; title and subtitle come from
			// separate properties.
			bindingSet
				.BindText(StickyButtonSecondLineTextView, vm => vm.StickyButtonSubtitle)
				.BindText(StickyButtonFirstLineTextView, vm => vm.StickyButtonTitle)
				.BindTextColor(StickyButtonFirstLineTextView, vm => vm.StickyButtonState, StickyButtonStateToTextColorConverter.Instance, null)
				.BindTextColor(StickyButtonSecondLineTextView, vm => vm.StickyButtonState, StickyButtonStateToTextColorConverter.Instance, null)
				.BindClickAndEnabilityIgnoreQuickClick(StickyButton, vm => vm.ModifyCommand)
				.BindEnabilityFromCommandExecutability(StickyButton, vm => vm.ModifyCommand);
		}

		/// <summary>
		/// Only labels that have no binding get their captions here; the NetPL caption gets a colon
		/// appended.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);
			PnLHeaderTextView.Text = MobileStrings.NetPL + ":";
			DoublePositionButton.Text = MobileStrings.Double;
			ReversePositionButton.Text = MobileStrings.Reverse;
		}

		/// <summary>
		/// Every widget property below is expression-bodied, so each access repeats the
		/// FindViewById lookup by resource id.
		/// </summary>
		private TextView PnLTextView => FindViewById<TextView>(Resource.Id.PnLTextView);
		private TextView PnLHeaderTextView => FindViewById<TextView>(Resource.Id.PnLHeaderTextView);
		private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.SizeControlWithHeader);
		private TextView MarginTextView => FindViewById<TextView>(Resource.Id.MarginTextView);
		private TextView StickyButtonFirstLineTextView => FindViewById<TextView>(Resource.Id.StickyButtonFirstLineTextView);
		private TextView StickyButtonSecondLineTextView => FindViewById<TextView>(Resource.Id.StickyButtonSecondLineTextView);
		private ConstraintLayout StickyButton => FindViewById<ConstraintLayout>(Resource.Id.StickyButton);
		private Button DoublePositionButton => FindViewById<Button>(Resource.Id.DoublePositionButton);
		private Button ReversePositionButton => FindViewById<Button>(Resource.Id.ReversePositionButton);
		private Button ClosePositionButton => FindViewById<Button>(Resource.Id.ClosePositionButton);
		private TextView EntryPriceTextView => FindViewById<TextView>(Resource.Id.EntryPriceTextView);
		private TextView BidTextView => FindViewById<TextView>(Resource.Id.BidTextView);
		private TextView AskTextView => FindViewById<TextView>(Resource.Id.AskTextView);
		/// <summary>
		/// The ids SellSelectableButton and BuySelectableButton differ from the property names, and
		/// the views are typed as the custom selectable button classes.
		/// </summary>
		private SellSelectableButton SellButton => FindViewById<SellSelectableButton>(Resource.Id.SellSelectableButton);
		private BuySelectableButton BuyButton => FindViewById<BuySelectableButton>(Resource.Id.BuySelectableButton);
	}
}
