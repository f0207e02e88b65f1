/*
 * Builds a chart tools panel that inflates a fixed layout and binds its buttons to an
 * IChartMainToolsPanelViewModel. Each button sends short taps and long taps to its own pair of
 * view-model commands, and the binding helpers named BindClickAndEnability also tie whether the
 * button is enabled to its short-tap command. Most buttons are flagged as Selected when the view
 * model's SelectedSheet equals the sheet kind that button stands for. Their colors and backgrounds
 * follow the view model's theme and color configuration. The child views are found by resource id
 * each time a property reads them, so the layout must contain every id used here.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain;
using Common.Domain.Chart;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Registers the class with the Java runtime under this name, which is the name Android layout
    /// XML and Java code use to refer to it.
    /// </summary>
    [Register("ctrader.ChartMainToolsPanelView")]
    public class ChartMainToolsPanelView : BindableView<ChartMainToolsPanelView, IChartMainToolsPanelViewModel>
    {
        /// <summary>
        /// Constructor for creating the view in code, with no XML attributes, so a null attribute
        /// set is passed to the base.
        /// </summary>
        public ChartMainToolsPanelView(Context context) : base(context, null)
        {
        }
        /// <summary>
        /// Constructor that Android's layout inflater calls when the view appears in XML, passing
        /// on the attributes declared there.
        /// </summary>
        public ChartMainToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority =>
            InflatePriority.Lowest;

        /// <summary>
        /// This layout must define every id looked up by the properties at the end of the class,
        /// because FindViewById returns null for a missing id.
        /// </summary>
        protected override int LayoutId =>
            Resource.Layout.view_chart_main_tools_panel;

        /// <summary>
        /// All bindings read from one view model, and the binding set applies them. The selection
        /// rule compares the nullable SelectedSheet with each button's kind. For example, if
        /// SelectedSheet is Orders, only the order icon gets Selected = true and the others get
        /// false. If SelectedSheet is null, every comparison is false and nothing is selected. The
        /// period text is the only control whose text color depends on the selection: it passes
        /// ChartSheetKind.ChartFramePeriods as an int together with the color configuration. The
        /// icon controls take a tint from the theme instead. The crosshair icon has no Selected
        /// binding and no background binding, so it never shows a selected state.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartMainToolsPanelView, IChartMainToolsPanelViewModel> bindingSet)
        {
            // The base bindings are set up before this view's own chained bindings are added.
            base.CreateBindings(bindingSet);

            // Chart frame period
            bindingSet
                .BindText(this.ChartFramePeriodTextView, vm => vm.ChartFramePeriod, ChartFramePeriodToStringConverter.Instance)
                .BindClickAndEnability(this.ChartFramePeriodTextView, vm => vm.ChartFramePeriodShortTapCommand)
                .BindLongClick(this.ChartFramePeriodTextView, vm => vm.ChartFramePeriodLongTapCommand)
                // Text color
                .BindTextColorForThemeAndIsSelected(this.ChartFramePeriodTextView, (int)ChartSheetKind.ChartFramePeriods, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.SelectedSheet)
                .BindOneWay(this.ChartFramePeriodTextView, (TextView v, ChartSheetKind? value) => v.Selected = value == ChartSheetKind.ChartFramePeriods, vm => vm.SelectedSheet)
                // Toggle background
                .BindBackgroundResourceId(this.ChartFramePeriodTextView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance);

            // Chart plot type
            bindingSet
                .BindClickAndEnability(this.PlotTypeImageView, vm => vm.PlotTypeShortTapCommand)
                .BindLongClick(this.PlotTypeImageView, vm => vm.PlotTypeLongTapCommand)
                // Image
                .BindDrawableId(this.PlotTypeImageView, vm => vm.ChartPlotType, ChartPlotTypeToDrawableIdConverter.Instance)
                .BindOneWay(this.PlotTypeImageView, (ImageView v, ChartSheetKind? value) => v.Selected = value == ChartSheetKind.Main, vm => vm.SelectedSheet)
                // Text/icon color
                .BindImageTintFromResourceId(this.PlotTypeImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                // Toggle background
                .BindBackgroundResourceId(this.PlotTypeImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance);

            // Indicators
            bindingSet
                .BindClickAndEnability(this.IndicatorImageView, vm => vm.IndicatorShortTapCommand)
                .BindLongClick(this.IndicatorImageView, vm => vm.IndicatorLongTapCommand)
                .BindOneWay(this.IndicatorImageView, (ImageView v, ChartSheetKind? value) => v.Selected = value == ChartSheetKind.ChartIndicator, vm => vm.SelectedSheet)
                // Text/icon color
                .BindImageTintFromResourceId(this.IndicatorImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                // Toggle background
                .BindBackgroundResourceId(this.IndicatorImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance);

            // Divider1 is a plain View. Only its background color is bound, to the
            // SheetPanelDivider color from the current configuration, and it changes when that
            // configuration changes.
            bindingSet
                .BindBackgroundToPclColor(this.Divider1, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

            // Orders
            bindingSet
                .BindClickAndEnability(this.OrderImageView, vm => vm.OrderShortTapCommand)
                .BindLongClick(this.OrderImageView, vm => vm.OrderLongTapCommand)
                .BindOneWay(this.OrderImageView, (ImageView v, ChartSheetKind? value) => v.Selected = value == ChartSheetKind.Orders, vm => vm.SelectedSheet)
                // Text/icon color
                .BindImageTintFromResourceId(this.OrderImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                // Toggle background
                .BindBackgroundResourceId(this.OrderImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance);

            // Divider2 uses the same divider color source as Divider1, so both dividers always
            // match.
            bindingSet
                .BindBackgroundToPclColor(this.Divider2, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

            // Drawing tools
            bindingSet
                .BindClickAndEnability(this.DrawingImageView, vm => vm.DrawingShortTapCommand)
                .BindLongClick(this.DrawingImageView, vm => vm.DrawingLongTapCommand)
                .BindOneWay(this.DrawingImageView, (ImageView v, ChartSheetKind? value) => v.Selected = value == ChartSheetKind.ChartTools, vm => vm.SelectedSheet)
                // Text/icon color
                .BindImageTintFromResourceId(this.DrawingImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                // Toggle background
                .BindBackgroundResourceId(this.DrawingImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance);

            // Crosshair
            bindingSet
                .BindClickAndEnability(this.CrosshairImageView, vm => vm.CrosshairShortTapCommand)
                .BindLongClick(this.CrosshairImageView, vm => vm.CrosshairLongTapCommand)
                // Text/icon color
                .BindImageTintFromResourceId(this.CrosshairImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            // Settings
            bindingSet
                .BindClickAndEnability(this.SettingsImageView, vm => vm.SettingsShortTapCommand)
                .BindLongClick(this.SettingsImageView, vm => vm.SettingsLongTapCommand)
                .BindOneWay(this.SettingsImageView, (ImageView v, ChartSheetKind? value) => v.Selected = value == ChartSheetKind.Settings, vm => vm.SelectedSheet)
                // Text/icon color
                .BindImageTintFromResourceId(this.SettingsImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                // Toggle background
                .BindBackgroundResourceId(this.SettingsImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance);
        }

                /// <summary>
                /// The period label is a TextView, not an ImageView, because its bound content is
                /// the period text made by the converter. The property calls FindViewById every
                /// time it is read and keeps no cached reference, so each use in CreateBindings
                /// searches the view tree again.
                /// </summary>
                TextView ChartFramePeriodTextView =>
            this.FindViewById<TextView>(Resource.Id.ChartFramePeriodTextView);
                
        /// <summary>
        /// The plot type icon shows a drawable picked from ChartPlotType by a converter. It is
        /// selected only when SelectedSheet is Main.
        /// </summary>
        ImageView PlotTypeImageView =>
            this.FindViewById<ImageView>(Resource.Id.PlotTypeImageView);
                
        /// <summary>
        /// The indicators button is flagged as selected when SelectedSheet is ChartIndicator.
        /// </summary>
        ImageView IndicatorImageView =>
            this.FindViewById<ImageView>(Resource.Id.IndicatorImageView);
                
        /// <summary>
        /// The orders button is flagged as selected when SelectedSheet is Orders.
        /// </summary>
        ImageView OrderImageView =>
            this.FindViewById<ImageView>(Resource.Id.OrderImageView);
                
        /// <summary>
        /// The drawing tools button is flagged as selected when SelectedSheet is ChartTools.
        /// </summary>
        ImageView DrawingImageView =>
            this.FindViewById<ImageView>(Resource.Id.DrawingImageView);
                
        /// <summary>
        /// The crosshair button is bound only to its commands and its tint.
        /// </summary>
        ImageView CrosshairImageView =>
            this.FindViewById<ImageView>(Resource.Id.CrosshairImageView);
                
        /// <summary>
        /// The settings button is flagged as selected when SelectedSheet is Settings.
        /// </summary>
        ImageView SettingsImageView =>
            this.FindViewById<ImageView>(Resource.Id.SettingsImageView);
                
        /// <summary>
        /// Found with the untyped FindViewById because only its background is changed, so a plain
        /// View is enough.
        /// </summary>
        View Divider1 =>
            this.FindViewById(Resource.Id.Divider1);
                
        /// <summary>
        /// The second divider is found the same way as the first, and only its background color is
        /// bound.
        /// </summary>
        View Divider2 =>
            this.FindViewById(Resource.Id.Divider2);
            }
}
