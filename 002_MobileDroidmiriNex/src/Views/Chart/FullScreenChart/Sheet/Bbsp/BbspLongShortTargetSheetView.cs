/*
 * Fills a bindable sheet for a BBSP long/short target and inflates its layout early. It binds the
 * header texts (chart type, symbol title, date and time), a details button and a nested trade view
 * to the sheet's content view model. A switch is tied to the setting that displays all levels.
 * Localize sets the static label text for that switch. Keyboard hiding on touches outside a
 * focused field is turned on for this sheet.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp
{
	/// <summary>
	/// Registers this name for the Java side, so layouts can refer to the view by it.
	/// </summary>
	[Register("mirinex.BbspLongShortTargetSheetView")]
	public sealed class BbspLongShortTargetSheetView :
		BindableView<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>>
	{
		/// <summary>
		/// Both constructors only pass their arguments to the base class; the second one is the
		/// constructor used when inflating from XML attributes.
		/// </summary>
		public BbspLongShortTargetSheetView(Context context)
			: base(context)
		{
		}

		public BbspLongShortTargetSheetView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		/// <summary>
		/// Touching the sheet away from a focused control hides the keyboard.
		/// </summary>
		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

		public override InflatePriority InflatePriority => InflatePriority.Early;

		/// <summary>
		/// The base class inflates this layout, and the FindViewById properties below look up their
		/// views inside it.
		/// </summary>
		protected override int LayoutId => Resource.Layout.view_bbsp_long_short_target_sheet;

		/// <summary>
		/// Each property searches the view tree on every access; none of them is cached.
		/// </summary>
		private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.bbspTargetTermTextView);

		private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.bbspSymbolAndTargetPriceTextView);

		private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.bbspTargetDateTimeTextView);

		private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.bbspShowDetailsImageButton);

		private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.bbspLongShortTargetTradeView);

		private TextView DisplayAllTextView => FindViewById<TextView>(Resource.Id.bbspDisplayAllTextView);

		private SwitchCompat DisplayAllSwitch => FindViewById<SwitchCompat>(Resource.Id.bbspDisplayAllSwitch);

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// The nested TargetTradeView gets its own data context, the content's TradeViewModel,
			// instead of the whole sheet view model.
			bindingSet.BindDataContext<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>, ITargetTradeViewModel, ITargetTradeViewModel>(
				TargetTradeView, vm => vm.ContentViewModel.TradeViewModel);
			// All three header texts come from ContentViewModel.HeaderViewModel, so they update
			// together when that header is replaced.
			bindingSet.BindText(TargetTermTextView, vm => vm.ContentViewModel.HeaderViewModel.ChartType);
			bindingSet.BindText(SymbolNameAndTargetPriceTextView, vm => vm.ContentViewModel.HeaderViewModel.SymbolTitle);
			bindingSet.BindText(UserDateTimeTextView, vm => vm.ContentViewModel.HeaderViewModel.DateTimeString);
			// One binding links both the button's click and its enabled state to
			// ShowDetailsCommand.
			bindingSet.BindClickAndEnability(ShowDetailsImageButton, vm => vm.ContentViewModel.HeaderViewModel.ShowDetailsCommand);
			// The switch's checked state follows SettingsViewModel.DisplayAllLevels.
			bindingSet.BindChecked<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>, SwitchCompat>(
				DisplayAllSwitch, vm => vm.ContentViewModel.SettingsViewModel.DisplayAllLevels);
		}

		protected override void Localize()
		{
			base.Localize();

			// The label is set in code from the localized strings rather than from the layout.
			DisplayAllTextView.Text = MobileStrings.DisplayAllSupportResistances;
		}
	}
}
