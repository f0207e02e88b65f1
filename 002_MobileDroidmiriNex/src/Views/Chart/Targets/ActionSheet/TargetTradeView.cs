/*
 * Binds a constraint-layout trade panel for a chart target to an ITargetTradeViewModel. The panel
 * holds a size control, buy and sell buttons, and stop loss, take profit and guaranteed stop loss
 * switches with titles, subtitles and warning icons. Child views are looked up by id through
 * expression-bodied properties, so every access searches the inflated layout again.
 * CreateBindings, ApplyStyles and Localize each call the base first. They then add this view's
 * bindings, the fixed trade side of each button, and the one static title that is not bound.
 */
using System.Linq.Expressions;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using MvvmCross.Platform.Core;
using MvvmCross.Binding.BindingContext;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;

/// <summary>
/// Registers the managed type under this Java name so layout XML can refer to it as
/// mirinex.TargetTradeView.
/// </summary>
[Register("mirinex.TargetTradeView")]
public class TargetTradeView : BindableConstraintView<TargetTradeView, ITargetTradeViewModel>
{
	/// <summary>
	/// Code-only constructor; passes a null attribute set to the base.
	/// </summary>
	public TargetTradeView(Context context): base(context, null)
	{
	}

	public TargetTradeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
	{
	}

	protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior { get; } = true;

	/// <summary>
	/// Layout resource handed to the base; every view property below is found by id inside it.
	/// </summary>
	protected override int LayoutId { get; } = Resource.Layout.target_trade_view;
	/// <summary>
	/// FindViewById runs on each access and returns null if the id is not in target_trade_view.
	/// </summary>
	SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.target_trade_view_size_control_with_header);
	TradeButtonWithoutTrendDirection BuyButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.target_trade_view_buy_button);
	TradeButtonWithoutTrendDirection SellButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.target_trade_view_sell_button);
	SwitchCompat TakeProfitSwitch => FindViewById<SwitchCompat>(Resource.Id.target_trade_view_take_profit_switch);
	SwitchCompat GuaranteedStopLossSwitch => FindViewById<SwitchCompat>(Resource.Id.target_trade_view_guaranteed_stop_loss_switch);
	SwitchCompat StopLossSwitch => FindViewById<SwitchCompat>(Resource.Id.target_trade_view_stop_loss_switch);
	TextView TakeProfitTitleTextView => FindViewById<TextView>(Resource.Id.target_trade_view_take_profit_title_text_view);
	TextView GuaranteedStopLossTitleTextView => FindViewById<TextView>(Resource.Id.target_trade_view_guaranteed_stop_loss_title_text_view);
	TextView StopLossTitleTextView => FindViewById<TextView>(Resource.Id.target_trade_view_stop_loss_title_text_view);
	TextView TakeProfitSubtitleTextView => FindViewById<TextView>(Resource.Id.target_trade_view_take_profit_subtitle_text_view);
	TextView GuaranteedStopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.target_trade_view_guaranteed_stop_loss_subtitle_text_view);
	TextView StopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.target_trade_view_stop_loss_subtitle_text_view);
	ImageView StopLossWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.target_trade_view_stop_loss_warning_triangle_image_view);
	ImageView TakeProfitWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.target_trade_view_take_profit_warning_triangle_image_view);
	Group GuaranteedStopLossGroup => FindViewById<Group>(Resource.Id.target_trade_view_guaranteed_stop_loss_group);

	protected override void CreateBindings(MvxFluentBindingDescriptionSet<TargetTradeView, ITargetTradeViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// The size control gets SizeViewModel as its own data context. The guaranteed stop loss
		// switch is enabled only when its state equals GuaranteedStopLossState.Enabled: the value
		// is boxed to object for EqualsToBooleanConverter, which compares it to the parameter. For
		// example, a state of Unavailable gives Enabled false.
		bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModel)
			.BindChecked(StopLossSwitch, vm => vm.ProtectionsViewModel.IsStopLossChecked)
			.BindChecked(TakeProfitSwitch, vm => vm.ProtectionsViewModel.IsTakeProfitChecked)
			.BindChecked(GuaranteedStopLossSwitch, vm => vm.ProtectionsViewModel.IsGuaranteedStopLossChecked)
			.BindEnability(StopLossSwitch, vm => vm.ProtectionsViewModel.IsStopLossSwitchEnabled)
			.BindEnability(TakeProfitSwitch, vm => vm.ProtectionsViewModel.IsTakeProfitSwitchEnabled)
			.BindProperty(GuaranteedStopLossSwitch, v => v.Enabled, vm => (object)vm.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, GuaranteedStopLossState.Enabled);

		// Titles and subtitles for stop loss and take profit come from the view model, while the
		// guaranteed stop loss title is set once in Localize.
		bindingSet.BindText(TakeProfitTitleTextView, vm => vm.ProtectionsViewModel.TakeProfitTitle)
			.BindText(StopLossTitleTextView, vm => vm.ProtectionsViewModel.StopLossTitle)
			.BindText(TakeProfitSubtitleTextView, vm => vm.ProtectionsViewModel.TakeProfitSubtitle)
			.BindText(StopLossSubtitleTextView, vm => vm.ProtectionsViewModel.StopLossSubtitle)
			.BindText(GuaranteedStopLossSubtitleTextView, vm => vm.ProtectionsViewModel.GuaranteedStopLossSubtitle);

		// Sell shows the bid quote and buy shows the ask quote.
		bindingSet.BindOneWay(SellButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Bid);
		bindingSet.BindSingleClickAndEnability(SellButton, vm => vm.SellSingleTapCommand);
		bindingSet.BindDoubleClick(SellButton, vm => vm.SellDoubleTapCommand);
		// The two buttons use opposite converters on IsRising. Sell is visible only when it is
		// false, and buy only when it is true. When it is null, both are invisible.
		bindingSet.BindVisibility(SellButton, vm => vm.IsRising, TrueOrNullToInVisibleFalseToVisibleConverter.Instance);

		// Both buttons receive the same TapTradeMode, so single and double tap behave alike on
		// either side.
		bindingSet.BindOneWay(SellButton, (v, value) => v.TapTradeMode = value, vm => vm.TapTradeMode);

		bindingSet.BindOneWay(BuyButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Ask);
		bindingSet.BindSingleClickAndEnability(BuyButton, vm => vm.BuySingleTapCommand);
		bindingSet.BindDoubleClick(BuyButton, vm => vm.BuyDoubleTapCommand);
		bindingSet.BindVisibility(BuyButton, vm => vm.IsRising, TrueToVisibleFalseOrNullToInVisibleConverter.Instance);
		bindingSet.BindOneWay(BuyButton, (v, value) => v.TapTradeMode = value, vm => vm.TapTradeMode);

		// Each warning triangle shows only while its level has been corrected. Tapping it runs its
		// command, whose ability to execute also drives the icon's enabled state.
		bindingSet.BindClickAndEnability(StopLossWarningTriangleImageView, vm => vm.ProtectionsViewModel.StopLossWarningCommand)
			.BindVisibility(StopLossWarningTriangleImageView, vm => vm.ProtectionsViewModel.IsCorrectedStopLoss);
		bindingSet.BindClickAndEnability(TakeProfitWarningTriangleImageView, vm => vm.ProtectionsViewModel.TakeProfitWarningCommand)
			.BindVisibility(TakeProfitWarningTriangleImageView, vm => vm.ProtectionsViewModel.IsCorrectedTakeProfit);

		// The constraint Group sets the visibility of all the views it references. They become
		// gone when the state equals Unavailable.
		bindingSet.BindVisibility(GuaranteedStopLossGroup, vm => (object)vm.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance, GuaranteedStopLossState.Unavailable);
		// The subtitle has its own visibility flag, separate from the group's state check.
		bindingSet.BindVisibility(GuaranteedStopLossSubtitleTextView, vm => vm.ProtectionsViewModel.IsGuaranteedStopLossSubtitleVisible);
	}

	protected override void ApplyStyles()
	{
		base.ApplyStyles();

		// Trade sides are fixed per button and set in code, not through bindings.
		BuyButton.TradeSide = TradeSide.Buy;
		SellButton.TradeSide = TradeSide.Sell;
	}

	protected override void Localize()
	{
		base.Localize();

		// Only this title is assigned from localized strings; it is not tied to view model state.
		GuaranteedStopLossTitleTextView.Text = GuaranteedStopLoss;
	}
}
