/*
 * Builds the price-alert edit sheet: one numeric entry control whose value is bound two-way to
 * Price, with its step, precision, text color and hint colors driven by the view model. After the
 * bindings are created, Localize sets the hint text from the localized strings.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.PriceAlerts;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    [Register("mirinex.ChartEditPriceAlertSheetView")]
    public class ChartEditPriceAlertSheetView : BindableConstraintView<ChartEditPriceAlertSheetView, IChartEditPriceAlertSheetViewModel>
    {
        public ChartEditPriceAlertSheetView(Context context) : base(context, null)
        {
        }

        public ChartEditPriceAlertSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Highest;

        /// <summary>
        /// Looked up on each read, so CreateBindings and Localize both fetch the control from the
        /// current layout.
        /// </summary>
        private IncrementableNumericControl EntryPriceControl => FindViewById<IncrementableNumericControl>(Resource.Id.EntryPriceControl);

        protected override int LayoutId => Resource.Layout.layout_chartpricealertssheetview;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartEditPriceAlertSheetView, IChartEditPriceAlertSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Only Value is bound TwoWay, so typing or stepping in the control writes back to
            // Price. StepSize and MaxDigitsAfterDot come from PriceStep and MaxDigitsAfterDot.
            bindingSet.BindProperty(EntryPriceControl, v => v.TextColor, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground, PclColorToAndroidColorConverter.Instance)
                      .BindProperty(EntryPriceControl, v => v.Value, vm => vm.Price, MvxBindingMode.TwoWay)
                      .BindProperty(EntryPriceControl, v => v.StepSize, vm => vm.PriceStep)
                      .BindProperty(EntryPriceControl, v => v.MaxDigitsAfterDot, vm => vm.MaxDigitsAfterDot);

            // The hint-color binding takes the half-transparent label color first and
            // ActiveHintTextColor second, with both converted the same way.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                      .BindIncrementableNumericControlHintColors(EntryPriceControl,
                                                                 vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent,
                                                                 vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor,
                                                                 PclColorToAndroidColorConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();

            // The hint is assigned in code, not bound, so it keeps the value
            // MobileStrings.EntryPrice had when Localize ran.
            EntryPriceControl.Hint = MobileStrings.EntryPrice;
        }
    }
}
