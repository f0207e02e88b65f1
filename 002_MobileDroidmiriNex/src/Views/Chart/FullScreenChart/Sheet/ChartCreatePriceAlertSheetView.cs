/*
 * Builds the chart sheet that offers to create a price alert at a bid or ask price. It inflates
 * its layout and wires every child view to an IChartCreatePriceAlertSheetViewModel. CreateBindings
 * colours each child from the view model's chart colour configuration, fills the detail texts,
 * price and button titles, and routes both buttons to their commands. Localize sets the two fixed
 * captions that are not bound.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Converters;
using MvvmCross.Platform.Converters;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The Register attribute gives the class a fixed Java-side name, so Android layouts can
    /// inflate it by that name. Both constructors pass straight to the base, so the view can be
    /// built from code or from XML attributes.
    /// </summary>
    [Register("ctrader.ChartCreatePriceAlertSheetView")]
    public class ChartCreatePriceAlertSheetView : BindableConstraintView<ChartCreatePriceAlertSheetView, IChartCreatePriceAlertSheetViewModel>
    {
        public ChartCreatePriceAlertSheetView(Context context):
            base(context, null)
        {

        }

        public ChartCreatePriceAlertSheetView(Context context, IAttributeSet attributeSet):
            base(context, attributeSet)
        {

        }

        /// <summary>
        /// Each child accessor calls FindViewById on every read rather than caching the result. It
        /// returns null until the LayoutId layout has been inflated.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

        private TextView BidDetailsTextView => FindViewById<TextView>(Resource.Id.BidDetailsTextView);

        private TextView AskDetailsTextView => FindViewById<TextView>(Resource.Id.AskDetailsTextView);

        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.PriceTextView);

        private Button CreateBidPriceAlertButton => FindViewById<Button>(Resource.Id.CreateBidPriceAlertButton);

        private Button CreateAskPriceAlertButton => FindViewById<Button>(Resource.Id.CreateAskPriceAlertButton);

        private CheckBox LeaveHorizontalLineCheckBox => FindViewById<CheckBox>(Resource.Id.LeaveHorizontalLineCheckBox);

        private View DividerView => FindViewById<View>(Resource.Id.DividerView);

        public override InflatePriority InflatePriority => InflatePriority.Second;

        protected override int LayoutId => Resource.Layout.view_chart_new_price_alert_sheet;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartCreatePriceAlertSheetView, IChartCreatePriceAlertSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
             
            // Title, price and checkbox text use the full menu label foreground. The two detail
            // lines use the half transparent variant, so they render dimmer.
            bindingSet.BindTextColorToPclColor(PriceTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground);
            bindingSet.BindTextColorToPclColor(TitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground);
            bindingSet.BindTextColorToPclColor(BidDetailsTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(AskDetailsTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(LeaveHorizontalLineCheckBox, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground);
            // The sheet itself and its divider take their backgrounds from the same colour
            // configuration as the text.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            bindingSet.BindBackgroundToPclColor(DividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

            // ButtonTintList exists on CompoundButton only from API level 21. On older devices the
            // checkbox's box keeps its default tint, and only its text colour follows the
            // configuration.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                // Both colours are passed to ChartCheckBoxButtonColorStateListCombiner, and the
                // ColorStateList it returns becomes the checkbox's button tint.
                bindingSet.BindOneWayCombining(LeaveHorizontalLineCheckBox, (CheckBox v, ColorStateList value) => v.ButtonTintList = value,
                ChartCheckBoxButtonColorStateListCombiner.Instance,
                vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor,
                vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            }

            bindingSet.BindText(AskDetailsTextView, vm => vm.AskPriceAlertDetails);
            bindingSet.BindText(BidDetailsTextView, vm => vm.BidPriceAlertDetails);
            bindingSet.BindText(CreateBidPriceAlertButton, vm => vm.BidPriceAlertTitle);
            bindingSet.BindText(CreateAskPriceAlertButton, vm => vm.AskPriceAlertTitle);

            // Price is a nullable decimal, so it goes through DecimalToStringConverter. The cast
            // selects the typed converter form that this BindText overload takes.
            bindingSet.BindText(PriceTextView, vm => vm.Price, (ValueConverter<decimal?, string>) DecimalToStringConverter.Instance);

            // Clicks go to the commands through plain BindClick, not the quick-click-ignoring
            // binding used by the order and position tool panels.
            bindingSet.BindClick(CreateAskPriceAlertButton, vm => vm.CreateAskPriceAlertCommand);
            bindingSet.BindClick(CreateBidPriceAlertButton, vm => vm.CreateBidPriceAlertCommand);

            bindingSet.BindChecked(LeaveHorizontalLineCheckBox, vm => vm.LeaveHorizontalLine);
        }

        protected override void Localize()
        {
            base.Localize();

            // Title and checkbox labels are set once from MobileStrings after the base
            // localisation, not bound. They change only when Localize runs again.
            TitleTextView.Text = MobileStrings.NotifyMeWhen;

            LeaveHorizontalLineCheckBox.Text = MobileStrings.LeaveTheHorizontalLine;
        }
    }
}
