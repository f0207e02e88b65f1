/*
 * Builds the chart drawings sheet: a panel colored from the chart color configuration, holding
 * nine icon buttons, one per drawing tool. Each icon's click and enabled state are tied to the
 * matching Add…Command on the view model, and its tint follows the current theme. Icons are found
 * by id in the layout, so every binding depends on that layout containing each listed id.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Registered under a fixed Java name so layout XML can reference this view as
    /// mirinex.ChartDrawingsSheetView; renaming the class keeps that name, but changing the string
    /// breaks any layout that uses it.
    /// </summary>
    [Register("mirinex.ChartDrawingsSheetView")]
    public sealed class ChartDrawingsSheetView : BindableConstraintView<ChartDrawingsSheetView, IChartDrawingsSheetViewModel>
    {
        /// <summary>
        /// Constructor for creating the view in code; it passes a null attribute set, so no XML
        /// attributes are applied.
        /// </summary>
        public ChartDrawingsSheetView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// The Android layout inflater calls this constructor when the view is declared in XML, and
        /// it forwards those attributes to the base.
        /// </summary>
        public ChartDrawingsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Highest;

        /// <summary>
        /// Each icon property calls FindViewById on every read instead of caching, so it returns
        /// null when the layout lacks the id.
        /// </summary>
        private ImageView HorizontalLineImageView => FindViewById<ImageView>(Resource.Id.HorizontalLineImageView);

        private ImageView VerticalLineImageView => FindViewById<ImageView>(Resource.Id.VerticalLineImageView);

        private ImageView TrendLineImageView => FindViewById<ImageView>(Resource.Id.TrendLineImageView);

        private ImageView RayImageView => FindViewById<ImageView>(Resource.Id.RayImageView);

        private ImageView FibonacciRetracementImageView => FindViewById<ImageView>(Resource.Id.FibonacciRetracementImageView);

        private ImageView EquidistantPriceChannelImageView => FindViewById<ImageView>(Resource.Id.EquidistantPriceChannelImageView);

        private ImageView RectangleImageView => FindViewById<ImageView>(Resource.Id.RectangleImageView);

        private ImageView ArrowLineImageView => FindViewById<ImageView>(Resource.Id.ArrowLineImageView);

        private ImageView TriangleImageView => FindViewById<ImageView>(Resource.Id.TriangleImageView);

        /// <summary>
        /// Layout resource handed to the base type; all nine icon ids above must exist in it or the
        /// lookups return null.
        /// </summary>
        protected override int LayoutId => Resource.Layout.layout_chartdrawingssheetview;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartDrawingsSheetView, IChartDrawingsSheetViewModel> bindingSet)
        {
            // Keeps whatever bindings the base type registers before the ones below are added.
            base.CreateBindings(bindingSet);

            // Background tracks SheetPanelBackground, so a change in the color configuration
            // recolors the whole sheet.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            // Each icon line nests two bindings. The click-and-enability binding to the command is
            // built first, and its result becomes the first argument of the tint binding. The tint
            // binding maps Theme through ThemeToChartSelectableIconResourceIdConverter to a
            // resource id. The view appears twice per line, so both places must change together.
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(HorizontalLineImageView, vm => vm.AddHorizontalLineCommand), HorizontalLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(VerticalLineImageView, vm => vm.AddVerticalLineCommand), VerticalLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(TrendLineImageView, vm => vm.AddTrendLineCommand), TrendLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(RayImageView, vm => vm.AddRayCommand), RayImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(FibonacciRetracementImageView, vm => vm.AddFibonacciRetracementCommand), FibonacciRetracementImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(EquidistantPriceChannelImageView, vm => vm.AddEquidistantPriceChannelCommand), EquidistantPriceChannelImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(RectangleImageView, vm => vm.AddRectangleCommand), RectangleImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(ArrowLineImageView, vm => vm.AddArrowLineCommand), ArrowLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            // The nine lines differ only in view and command, so adding a tool needs a layout id,
            // a property above and one more line like these.
            bindingSet.BindImageTintFromResourceId(bindingSet.BindClickAndEnabilityIgnoreQuickClick(TriangleImageView, vm => vm.AddTriangleCommand), TriangleImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }
    }
}
