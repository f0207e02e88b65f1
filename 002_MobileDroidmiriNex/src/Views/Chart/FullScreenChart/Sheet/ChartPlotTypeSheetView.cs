/*
 * A sheet of five plot-type icons, one each for bars, candlesticks, line, dots and area. Each icon
 * gets three bindings: a click that runs its own set command, a selected state computed by
 * comparing SelectedChartPlotType with that icon's type, and a tint resource chosen from the chart
 * theme. The sheet background follows the sheet panel background colour. Because every icon
 * compares against the same property, a change of plot type updates all five selected states
 * together.
 */
using System.Linq.Expressions;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Chart;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

[Android.Runtime.Register("mirinex.ChartPlotTypeSheetView")]
public sealed class ChartPlotTypeSheetView : BindableConstraintView<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel>
{
	public ChartPlotTypeSheetView(Context context) : base(context, null)
	{
	}

	public ChartPlotTypeSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
	{
	}

	/// <summary>
	/// Reports the same Normal inflate priority as the indicator sheet.
	/// </summary>
	public override InflatePriority InflatePriority => InflatePriority.Normal;

	protected override int LayoutId => Resource.Layout.chart_plottype_sheet_view;

	/// <summary>
	/// Each icon is found by id on every access rather than cached, and CreateBindings reads each
	/// one three times.
	/// </summary>
	private ImageView BarsImageView => FindViewById<ImageView>(Resource.Id.barsImageView);

	private ImageView CandleSticksImageView => FindViewById<ImageView>(Resource.Id.candleSticksImageView);

	private ImageView LineImageView => FindViewById<ImageView>(Resource.Id.lineImageView);

	private ImageView DotsImageView => FindViewById<ImageView>(Resource.Id.dotsImageView);

	private ImageView AreaImageView => FindViewById<ImageView>(Resource.Id.areaImageView);

	protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// The five per-icon blocks differ only in view, command and compared ChartPlotType. Adding
		// a plot type therefore needs a view id in the layout, a property here and another block
		// of three bindings.
		bindingSet
			.BindClickAndEnabilityIgnoreQuickClick(BarsImageView, vm => vm.SetBarsCommand)
			.BindOneWay(BarsImageView, new System.Action<ImageView, ChartPlotType>((v, value) =>
			{
				// With SelectedChartPlotType = CandleSticks, this yields false here and true only
				// in the candlesticks block, so exactly one icon is highlighted. A value matching
				// none of the five leaves every icon unselected.
				v.Selected = value == ChartPlotType.Bars;
			}), vm => vm.SelectedChartPlotType)
			.BindImageTintFromResourceId(BarsImageView, (IChartPlotTypeSheetViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
			.BindClickAndEnabilityIgnoreQuickClick(CandleSticksImageView, vm => vm.SetCandleSticksCommand)
			.BindOneWay(CandleSticksImageView, new System.Action<ImageView, ChartPlotType>((v, value) =>
			{
				v.Selected = value == ChartPlotType.CandleSticks;
			}), vm => vm.SelectedChartPlotType)
			.BindImageTintFromResourceId(CandleSticksImageView, (IChartPlotTypeSheetViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
			.BindClickAndEnabilityIgnoreQuickClick(LineImageView, vm => vm.SetLineCommand)
			.BindOneWay(LineImageView, new System.Action<ImageView, ChartPlotType>((v, value) =>
			{
				v.Selected = value == ChartPlotType.Line;
			}), vm => vm.SelectedChartPlotType)
			.BindImageTintFromResourceId(LineImageView, (IChartPlotTypeSheetViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
			.BindClickAndEnabilityIgnoreQuickClick(DotsImageView, vm => vm.SetDotsCommand)
			.BindOneWay(DotsImageView, new System.Action<ImageView, ChartPlotType>((v, value) =>
			{
				v.Selected = value == ChartPlotType.Dots;
			}), vm => vm.SelectedChartPlotType)
			.BindImageTintFromResourceId(DotsImageView, (IChartPlotTypeSheetViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
			.BindClickAndEnabilityIgnoreQuickClick(AreaImageView, vm => vm.SetAreaCommand)
			.BindOneWay(AreaImageView, new System.Action<ImageView, ChartPlotType>((v, value) =>
			{
				v.Selected = value == ChartPlotType.Area;
			}), vm => vm.SelectedChartPlotType)
			.BindImageTintFromResourceId(AreaImageView, (IChartPlotTypeSheetViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
			.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
	}
}
