/*
 * Shows the row of icon buttons for a selected chart drawing on the full-screen chart and connects
 * each one to commands and state on IChartDrawingToolsPanelViewModel. Every icon is tinted from
 * the chart theme. Taps and long presses run view-model commands. Buttons that open a sheet show a
 * selected state while that sheet is open. All wiring is declared in CreateBindings on top of the
 * base class's bindings, and the target views are looked up by id from the layout named by
 * LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Registers the class under this Java name so Android layout XML can refer to the view by it.
    /// </summary>
    [Register("ctrader.ChartDrawingToolsPanelView")]
    public sealed class ChartDrawingToolsPanelView : BindableView<ChartDrawingToolsPanelView, IChartDrawingToolsPanelViewModel>
    {
        public ChartDrawingToolsPanelView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Android calls this constructor when the view is inflated from XML, passing the
        /// attributes declared there; the single-argument constructor passes null attributes.
        /// </summary>
        public ChartDrawingToolsPanelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// These properties run FindViewById on every read rather than caching the view, so each
        /// binding call finds the view again; FindViewById returns null for an id that is not in
        /// the inflated hierarchy.
        /// </summary>
        private ImageView RotateCounterclockwiseImageView =>
            FindViewById<ImageView>(Resource.Id.rotate_counterclockwise_image_view);

        private ImageView RotateClockwiseImageView => FindViewById<ImageView>(Resource.Id.rotate_clockwise_image_view);

        private ImageView DuplicateImageView => FindViewById<ImageView>(Resource.Id.duplicate_image_view);

        private ImageView EditImageView => FindViewById<ImageView>(Resource.Id.edit_image_view);

        private ImageView RemoveImageView => FindViewById<ImageView>(Resource.Id.remove_image_view);

        private ImageView LockImageView => FindViewById<ImageView>(Resource.Id.lock_image_view);

        private ImageView EditCoordinatesImageView => FindViewById<ImageView>(Resource.Id.edit_coordinates_image_view);

        private ImageView CreatePriceAlertView => FindViewById<ImageView>(Resource.Id.create_price_alert_view);

        public override InflatePriority InflatePriority => InflatePriority.Controls;

        protected override int LayoutId => Resource.Layout.chart_drawing_tools_panel_view;

        /// <summary>
        /// base.CreateBindings runs first so the bindings the base class declares are added to the
        /// same set before this panel's own.
        /// </summary>
        protected override void CreateBindings(
            global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartDrawingToolsPanelView,
                IChartDrawingToolsPanelViewModel> set)
        {
            base.CreateBindings(set);

            // Both rotate buttons are hidden together when CanRotate is false; duplicate and
            // remove get no visibility binding here.
            set.BindClick(RotateCounterclockwiseImageView, vm => vm.RotateCounterclockwiseCommand)
                .BindImageTintFromResourceId(RotateCounterclockwiseImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindVisibility(RotateCounterclockwiseImageView, vm => vm.CanRotate);

            set.BindClick(RotateClockwiseImageView, vm => vm.RotateClockwiseCommand)
                .BindImageTintFromResourceId(RotateClockwiseImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindVisibility(RotateClockwiseImageView, vm => vm.CanRotate);

            set.BindClick(DuplicateImageView, vm => vm.DuplicateCommand)
                .BindImageTintFromResourceId(DuplicateImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance);

            // The click mapping here is the reverse of the price-alert button: a tap opens the
            // editor sheet and a long press runs EditCommand. Selected follows
            // IsDrawingEditorSheetOpen, so the icon stays highlighted while the sheet is shown.
            set.BindLongClick(EditImageView, vm => vm.EditCommand)
                .BindClick(EditImageView, vm => vm.OpenDrawingEditorSheetCommand)
                .BindOneWay(EditImageView, (v, value) => v.Selected = value, vm => vm.IsDrawingEditorSheetOpen)
                .BindImageTintFromResourceId(EditImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindBackgroundResourceId(EditImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance, null);

            // A tap creates an alert directly and a long press opens the price-alert screen. The
            // button's visibility follows whether CreatePriceAlertCommand can execute, so it hides
            // whenever the command reports it cannot run.
            set.BindClick(CreatePriceAlertView, vm => vm.CreatePriceAlertCommand)
                .BindLongClick(CreatePriceAlertView, vm => vm.OpenPriceAlertScreenCommand)
                .BindOneWay(CreatePriceAlertView, (v, value) => v.Selected = value,
                    vm => vm.IsPriceAlertCreationSheetOpened)
                .BindImageTintFromResourceId(CreatePriceAlertView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindBackgroundResourceId(CreatePriceAlertView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance, null)
                .BindVisibilityFromCommandExecutability(CreatePriceAlertView, vm => vm.CreatePriceAlertCommand);

            // IsLocked drives two bindings: the converter picks the lock image, and the same value
            // sets Selected, so image and selected state change together when ToggleLockCommand
            // flips it.
            set.BindClick(LockImageView, vm => vm.ToggleLockCommand)
                .BindImageResourceFromId(LockImageView, vm => vm.IsLocked, IsLockedToImageIdConverter.Instance)
                .BindOneWay(LockImageView, (v, value) => v.Selected = value, vm => vm.IsLocked)
                .BindImageTintFromResourceId(LockImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance);

            // Selected mirrors IsDrawingCoordinatesSheetOpen, and the background comes from the
            // same tools-panel selectable converter as the edit and price-alert buttons.
            set.BindClick(EditCoordinatesImageView, vm => vm.OpenDrawingCoordinatesSheetCommand)
                .BindOneWay(EditCoordinatesImageView, (v, value) => v.Selected = value,
                    vm => vm.IsDrawingCoordinatesSheetOpen)
                .BindImageTintFromResourceId(EditCoordinatesImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindBackgroundResourceId(EditCoordinatesImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter.Instance, null);

            set.BindClick(RemoveImageView, vm => vm.RemoveCommand)
                .BindImageTintFromResourceId(RemoveImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance);
        }
    }
}
