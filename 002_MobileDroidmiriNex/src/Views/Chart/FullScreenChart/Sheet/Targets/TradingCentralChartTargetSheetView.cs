/*
 * A card for a chart target in the full-screen chart sheet. It inflates its layout, tints the
 * settings button once in ApplyStyles, and binds two buttons, three text lines and an embedded
 * TargetTradeView. Every binding reads through TargetActionSheetContentViewModel on the sheet's
 * view model.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Targets
{
	/// <summary>
	/// The Register attribute gives the Java peer this type name, which is how Android layouts and
	/// inflation refer to the view.
	/// </summary>
	[Register("mirinex.TradingCentralChartTargetSheetView")]
	public sealed class TradingCentralChartTargetSheetView : BindableView<TradingCentralChartTargetSheetView, ITradingCentralChartTargetSheetViewModel>
	{
		private TextView TargetTermTextView => FindViewById<TextView>(2131233754);

		private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(2131233753);

		private TextView UserDateTimeTextView => FindViewById<TextView>(2131233756);

		private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(2131233751);

		private ImageButton ShowSettingsImageButton => FindViewById<ImageButton>(2131233752);

		private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(2131233755);

		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

		public override InflatePriority InflatePriority => InflatePriority.Bulk;

		protected override int LayoutId => 2131427664;

		public TradingCentralChartTargetSheetView(Context context) : base(context, null)
		{
		}

		public TradingCentralChartTargetSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override void ApplyStyles()
		{
			// SrcIn keeps the shape of the button image and replaces its pixels with the resource
			// color, so the icon shows in that single color.
			var porterDuffColorFilter = new PorterDuffColorFilter(2131034174.ColorFromResourceId(), PorterDuff.Mode.SrcIn);
			ShowSettingsImageButton.SetColorFilter(porterDuffColorFilter);
		}

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<TradingCentralChartTargetSheetView, ITradingCentralChartTargetSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Binds both the click and the enabled state to the command, so the button follows the
			// command's ability to execute.
			_ = bindingSet.BindClickAndEnability(ShowDetailsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowDetailsCommand);
			_ = bindingSet.BindClickAndEnability(ShowSettingsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowSettingsCommand);
			_ = bindingSet.BindText(TargetTermTextView, vm => vm.TargetActionSheetContentViewModel.TargetTermString);
			_ = bindingSet.BindText(SymbolNameAndTargetPriceTextView, vm => vm.TargetActionSheetContentViewModel.SymbolNameAndTargetPrice);
			_ = bindingSet.BindText(UserDateTimeTextView, vm => vm.TargetActionSheetContentViewModel.UserDateTimeString);

			// The embedded TargetTradeView takes TradeViewModel as its own data context, instead
			// of this view binding its fields one by one.
			_ = bindingSet.BindDataContext(TargetTradeView, vm => vm.TargetActionSheetContentViewModel.TradeViewModel);
		}
	}
}
