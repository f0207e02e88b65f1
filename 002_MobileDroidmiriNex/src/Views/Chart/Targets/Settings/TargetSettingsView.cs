/*
 * Settings screen for chart targets that holds a single toggle. Localize fills the label from the
 * localized strings, and CreateBindings ties the switch's checked state to the view model's
 * DisplayAllSupportResistances flag. Both overrides call the base first so the base localization
 * and bindings stay in place.
 */
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Settings
{
    public class TargetSettingsView : BaseFullScreenFragment<TargetSettingsViewModel>
    {
        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            DisplayAllSupportResistancesTextView.Text = MobileStrings.DisplayAllSupportResistances;
        }

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<TargetSettingsViewModel>, TargetSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindChecked(DisplayAllSupportResistancesSwitch, vm => vm.DisplayAllSupportResistances);
        }

        /// <summary>
        /// Looked up by id on every access rather than stored in a field, so both ids must exist in
        /// the layout named by LayoutId.
        /// </summary>
        private SwitchCompat DisplayAllSupportResistancesSwitch => FindViewById<SwitchCompat>(Resource.Id.displayAllSupportResistancesSwitch);
        private Android.Widget.TextView DisplayAllSupportResistancesTextView => FindViewById<Android.Widget.TextView>(Resource.Id.displayAllSupportResistancesTextView);

        protected override int LayoutId { get; } = Resource.Layout.view_chart_target_settings;
    }
}
