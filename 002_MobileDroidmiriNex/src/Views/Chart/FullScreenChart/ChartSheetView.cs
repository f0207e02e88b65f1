/*
 * Hosts a set of chart bottom sheets in one layout and shows at most one of them, chosen by the
 * view model's SelectedSheet. CreateBindings hands each child sheet its own sub-view-model as data
 * context and binds SelectedSheet to SelectedChartSheet. Each change of that property runs
 * UpdateVisibilityOfChildViews, which inflates the chosen sheet on demand and then sets the
 * visibility of every sheet, the gray overlay and the bottom divider. The change is animated only
 * when the newest back stack entry is the phone full screen chart view model; otherwise the layout
 * transition is lifted for the duration of the update.
 */
using System.Linq;
using AndroidX.ConstraintLayout.Widget;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Core.Container;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Targets;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
	/// <summary>
	/// Registers the class under this Java name so layout XML can refer to it.
	/// </summary>
	[Register("ctrader.ChartSheetView")]
	public sealed class ChartSheetView : BindableView<ChartSheetView, IChartSheetViewModel>
	{
		/// <summary>
		/// Currently selected sheet; null means no sheet, overlay or divider is shown.
		/// </summary>
		private ChartSheetKind? _selectedChartSheet;

		/// <summary>
		/// Set by the BindProperty binding in CreateBindings rather than from code in this class.
		/// </summary>
		[UsedImplicitly]
		public ChartSheetKind? SelectedChartSheet
		{
			get
			{
				return _selectedChartSheet;
			}

			set
			{
				// Equal values, including null against null, return early so a repeated binding
				// update does not inflate or toggle visibility again.
				if (_selectedChartSheet == value)
				{
					return;
				}

				// The field is stored before the update, so it holds the new value even when the
				// update below is skipped because child views are not found.
				_selectedChartSheet = value;
				UpdateVisibilityOfChildViews(value);
			}
		}

		/// <summary>
		/// For creation from code; no XML attributes are passed to the base.
		/// </summary>
		public ChartSheetView(Context context)
			: base(context, null)
		{
		}

		/// <summary>
		/// Used when the view is inflated from layout XML with attributes.
		/// </summary>
		public ChartSheetView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		/// <summary>
		/// The base inflates this layout, which contains every child sheet, the overlay, the
		/// divider and the constraint layout looked up below.
		/// </summary>
		protected override int LayoutId => Resource.Layout.Chart_Sheet;

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartSheetView, IChartSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Each BindDataContext gives one child sheet the matching sub-view-model; the final
			// BindProperty drives which sheet is shown.
			bindingSet
				.BindDataContext(v => v.ChartSymbolTradeSheetView, vm => vm.SymbolTradeSheetViewModel)
				.BindDataContext(v => v.TradingCentralChartTargetSheetView, vm => vm.TradingCentralTargetSheetViewModel)
				.BindDataContext(v => v.BbspNeutralTargetSheetView, vm => vm.BbspNeutralTargetSheetViewModel)
				.BindDataContext(v => v.BbspLongShortTargetSheetView, vm => vm.BbspLongShortTargetSheetViewModel)
				.BindDataContext(v => v.ChartPlotTypeSheetView, vm => vm.PlotTypeSheetViewModel)
				.BindDataContext(v => v.ChartFramePeriodSheetView, vm => vm.FramePeriodSheetViewModel)
				.BindDataContext(v => v.ChartDrawingsSheetView, vm => vm.DrawingsSheetViewModel)
				.BindDataContext(v => v.ChartOptionsSheetView, vm => vm.OptionsSheetViewModel)
				.BindDataContext(v => v.ChartIndicatorSheetView, vm => vm.IndicatorSheetViewModel)
				.BindDataContext(v => v.ChartEditPriceAlertSheetView, vm => vm.EditPriceAlertSheetViewModel)
				.BindDataContext(v => v.ChartCreatePriceAlertSheetView, vm => vm.CreatePriceAlertSheetViewModel)
				.BindDataContext(v => v.FullScreenChartDrawingDetailsSheetView, vm => vm.DrawingDetailsSheetViewModel)
				.BindDataContext(v => v.FullScreenChartDrawingCoordinatesSheetView, vm => vm.DrawingCoordinatesSheetViewModel)
				.BindProperty(this, v => v.SelectedChartSheet, vm => vm.SelectedSheet);

			// Tapping the gray overlay runs HideCommand, and the overlay's click and enabled state
			// follow that command.
			bindingSet.BindClickAndEnability(TransparentGrayArea, vm => vm.HideCommand);

			// Divider and overlay colors come from the chart color configuration, so they follow
			// the configured chart colors.
			bindingSet.BindBackgroundToPclColor(BottomHorizontalDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

			bindingSet.BindBackgroundToPclColor(TransparentGrayArea, vm => vm.MainThreadChartColorsViewModel.Configuration.OverlayBackground);
		}

		/// <summary>
		/// Entry point for every selection change; decides whether the visibility switch is
		/// animated.
		/// </summary>
		private void UpdateVisibilityOfChildViews(ChartSheetKind? chartSheetKind)
		{
			// FindViewById returns null for an id not present in the view tree, so if any child is
			// missing the whole update is skipped instead of being partly applied.
			if (ChartSymbolTradeSheetView == null ||
				TradingCentralChartTargetSheetView == null ||
				ChartPlotTypeSheetView == null ||
				TransparentGrayArea == null ||
				ChartFramePeriodSheetView == null ||
				ChartOptionsSheetView == null ||
				BottomHorizontalDivider == null ||
				BbspNeutralTargetSheetView == null ||
				ChartIndicatorSheetView == null ||
				ChartDrawingsSheetView == null ||
				ChartEditPriceAlertSheetView == null ||
				ConstraintLayout == null ||
				BbspLongShortTargetSheetView == null ||
				ChartCreatePriceAlertSheetView == null ||
				FullScreenChartDrawingDetailsSheetView == null ||
				FullScreenChartDrawingCoordinatesSheetView == null)
			{
				return;
			}

			// An empty back stack gives null from LastOrDefault, which never equals the type, so
			// the change is applied without animation. Example: newest entry is
			// PhoneFullScreenChartViewModel, so the layout transition stays and the change
			// animates.
			if (Resolver.Instance.Resolve<IUIThreadBackStack>().BackStack.LastOrDefault()?.ViewModelType == typeof(Mobile.ViewModels.Chart.FullScreenChart.PhoneFullScreenChartViewModel))
			{
				SetVisibilityOfSheets(chartSheetKind);
			}
			else
			{
				SetVisibilityOfSheetsWithoutAnimation(chartSheetKind);
			}
		}

		/// <summary>
		/// Runs the same visibility update with the constraint layout's transition removed, so the
		/// change happens at once.
		/// </summary>
		private void SetVisibilityOfSheetsWithoutAnimation(ChartSheetKind? chartSheetKind)
		{
			// The existing transition is saved so it can be put back after the update and later
			// changes can still animate.
			var tempLayoutTransition = ConstraintLayout.LayoutTransition;

			ConstraintLayout.LayoutTransition = null;
			SetVisibilityOfSheets(chartSheetKind);
			ConstraintLayout.LayoutTransition = tempLayoutTransition;
		}

		private void SetVisibilityOfSheets(ChartSheetKind? chartSheetKind)
		{
			// The chosen sheet is inflated before it is made visible; a null kind or one with no
			// matching view yields null and nothing is inflated.
			GetViewByKind(chartSheetKind)?.InflateOnDemand();

			// Each sheet is visible only when its kind matches, so at most one sheet shows; for
			// null every sheet is hidden.
			ChartSymbolTradeSheetView.Visibility = (chartSheetKind == ChartSheetKind.Symbol).ToViewState();
			TradingCentralChartTargetSheetView.Visibility = (chartSheetKind == ChartSheetKind.TradingCentral).ToViewState();
			BbspNeutralTargetSheetView.Visibility = (chartSheetKind == ChartSheetKind.BbspNeutral).ToViewState();
			BbspLongShortTargetSheetView.Visibility = (chartSheetKind == ChartSheetKind.BbspLongShort).ToViewState();
			ChartPlotTypeSheetView.Visibility = (chartSheetKind == ChartSheetKind.PlotType).ToViewState();
			ChartFramePeriodSheetView.Visibility = (chartSheetKind == ChartSheetKind.FramePeriod).ToViewState();
			ChartOptionsSheetView.Visibility = (chartSheetKind == ChartSheetKind.Options).ToViewState();
			ChartDrawingsSheetView.Visibility = (chartSheetKind == ChartSheetKind.Drawings).ToViewState();
			ChartIndicatorSheetView.Visibility = (chartSheetKind == ChartSheetKind.IndicatorList).ToViewState();
			ChartEditPriceAlertSheetView.Visibility = (chartSheetKind == ChartSheetKind.EditPriceAlert).ToViewState();
			ChartCreatePriceAlertSheetView.Visibility = (chartSheetKind == ChartSheetKind.CreatePriceAlert).ToViewState();
			FullScreenChartDrawingDetailsSheetView.Visibility = (chartSheetKind == ChartSheetKind.DrawingDetails).ToViewState();
			FullScreenChartDrawingCoordinatesSheetView.Visibility = (chartSheetKind == ChartSheetKind.DrawingCoordinates).ToViewState();

			// Example: Options shows the overlay and divider; Symbol shows the divider but not the
			// overlay; null hides both.
			TransparentGrayArea.Visibility = (chartSheetKind != null && chartSheetKind != ChartSheetKind.Symbol).ToViewState();
			BottomHorizontalDivider.Visibility = (chartSheetKind != null).ToViewState();
		}

		/// <summary>
		/// Maps a sheet kind to its child view; kinds not listed, and null, give null.
		/// </summary>
		private IInflateOnDemand GetViewByKind(ChartSheetKind? chartSheetKind)
		{
			return chartSheetKind switch
			{
				ChartSheetKind.Symbol => ChartSymbolTradeSheetView,
				ChartSheetKind.TradingCentral => TradingCentralChartTargetSheetView,
				ChartSheetKind.BbspNeutral => BbspNeutralTargetSheetView,
				ChartSheetKind.BbspLongShort => BbspLongShortTargetSheetView,
				ChartSheetKind.PlotType => ChartPlotTypeSheetView,
				ChartSheetKind.FramePeriod => ChartFramePeriodSheetView,
				ChartSheetKind.Options => ChartOptionsSheetView,
				ChartSheetKind.IndicatorList => ChartIndicatorSheetView,
				ChartSheetKind.Drawings => ChartDrawingsSheetView,
				ChartSheetKind.EditPriceAlert => ChartEditPriceAlertSheetView,
				ChartSheetKind.CreatePriceAlert => ChartCreatePriceAlertSheetView,
				ChartSheetKind.DrawingDetails => FullScreenChartDrawingDetailsSheetView,
				ChartSheetKind.DrawingCoordinates => FullScreenChartDrawingCoordinatesSheetView,
				_ => null
			};
		}

		/// <summary>
		/// Each of these properties calls FindViewById on every access instead of keeping a cached
		/// reference.
		/// </summary>
		private ChartSymbolTradeSheetView ChartSymbolTradeSheetView => FindViewById<ChartSymbolTradeSheetView>(Resource.Id.chart_symbol_trade_sheet_view);

		private TradingCentralChartTargetSheetView TradingCentralChartTargetSheetView => FindViewById<TradingCentralChartTargetSheetView>(Resource.Id.chart_tc_sheet_view);

		private BbspNeutralTargetSheetView BbspNeutralTargetSheetView => FindViewById<BbspNeutralTargetSheetView>(Resource.Id.chart_bbsp_neutral_sheet_view);

		private BbspLongShortTargetSheetView BbspLongShortTargetSheetView => FindViewById<BbspLongShortTargetSheetView>(Resource.Id.chart_bbsp_long_short_sheet_view);

		private ChartPlotTypeSheetView ChartPlotTypeSheetView => FindViewById<ChartPlotTypeSheetView>(Resource.Id.chart_plot_type_sheet_view);

		private ChartFramePeriodSheetView ChartFramePeriodSheetView => FindViewById<ChartFramePeriodSheetView>(Resource.Id.chart_frame_period_sheet_view);

		private ChartDrawingsSheetView ChartDrawingsSheetView => FindViewById<ChartDrawingsSheetView>(Resource.Id.chart_drawings_sheet_view);

		private ChartOptionsSheetView ChartOptionsSheetView => FindViewById<ChartOptionsSheetView>(Resource.Id.chart_options_sheet_view);

		private ChartIndicatorSheetView ChartIndicatorSheetView => FindViewById<ChartIndicatorSheetView>(Resource.Id.chart_indicator_sheet_view);

		private ChartEditPriceAlertSheetView ChartEditPriceAlertSheetView => FindViewById<ChartEditPriceAlertSheetView>(Resource.Id.chart_edit_price_alert_sheet_view);

		private ChartCreatePriceAlertSheetView ChartCreatePriceAlertSheetView => FindViewById<ChartCreatePriceAlertSheetView>(Resource.Id.chart_create_price_alert_sheet_view);

		/// <summary>
		/// Overlay behind the open sheet; tapping it hides the sheet through HideCommand.
		/// </summary>
		private View TransparentGrayArea => FindViewById<View>(Resource.Id.chart_gray_area);

		private View BottomHorizontalDivider => FindViewById<View>(Resource.Id.chart_divider_horizontal_bottom);

		/// <summary>
		/// Its LayoutTransition is what SetVisibilityOfSheetsWithoutAnimation removes and restores.
		/// </summary>
		private ConstraintLayout ConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.constraint_layout);

		private FullScreenChartDrawingDetailsSheetView FullScreenChartDrawingDetailsSheetView => FindViewById<FullScreenChartDrawingDetailsSheetView>(Resource.Id.chart_drawing_details_sheet_view);

		private FullScreenChartDrawingCoordinatesSheetView FullScreenChartDrawingCoordinatesSheetView => FindViewById<FullScreenChartDrawingCoordinatesSheetView>(Resource.Id.chart_change_indicator_properties_sheet_view);
	}
}
