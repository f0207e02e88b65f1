/*
 * Binds a stop-loss form. The title view gets its own view model, the amount field is a validated
 * numeric input whose allowed decimals follow the currency, and the OK button runs the view
 * model's command. CreateBindings sets up the bindings, and Localize fills in the fixed labels.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.SetEquityStopLoss
{
    /// <summary>
    /// Full-screen fragment where a follower sets the equity below which the copying stops.
    /// </summary>
    public class SetEquityStopLossView : BaseFullScreenFragment<SetEquityStopLossViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_set_equity_stop_loss;

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<SetEquityStopLossViewModel>, SetEquityStopLossViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindProperty(AmountNumericControl, control => control.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value)
                .BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindClickAndEnability(SetEquityStopLossButton, vm => vm.SetEquityStopLossCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The AmountTextView id holds the amount's title label; the label is assigned here
            // rather than bound.
            AmountTitleTextView.Text = MobileStrings.EquityStopLoss;
            SetEquityStopLossButton.Text = MobileStrings.OK;
        }

        /// <summary>
        /// Each of these properties looks its view up again on every access.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.TitleView);
        private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.AmountTextView);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.AmountNumericControl);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.CurrencyNameTextView);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.EquityTextView);
        private Button SetEquityStopLossButton => FindViewById<Button>(Resource.Id.SetEquityStopLossButton);
    }
}
