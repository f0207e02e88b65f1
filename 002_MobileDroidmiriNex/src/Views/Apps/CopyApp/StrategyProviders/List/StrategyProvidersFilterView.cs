/*
 * Shows a full-screen set of filter controls for a list of strategy providers and ties each
 * control to a filter view model. Six spinners take both their item list and their selected value
 * from the view model, and a spinner-specific converter turns each value into display text. Three
 * range sliders each get their own nested view model as data context, and a reset button is tied
 * to a command. The work is split across overrides of the base fragment: CreateBindings wires the
 * bindings, Localize sets the hints and labels, and OnLayoutCreated sets how dropdown rows are
 * drawn.
 */
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;


namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class StrategyProvidersFilterView : BaseFullScreenFragment<IStrategyProvidersFilterViewModel>
    {
        protected override int LayoutId => Resource.Layout.StrategyProvidersFilterView;

        /// <summary>
        /// Each control property calls FindViewById on every access rather than caching the view.
        /// That means it can only return the control once the layout has been inflated, so these
        /// properties are read only from the lifecycle overrides below.
        /// </summary>
        private MaterialSpinner AccountTypeSpinner => FindViewById<MaterialSpinner>(Resource.Id.AccountTypeSpinner);
        private MaterialSpinner StrategyAgeSpinner => FindViewById<MaterialSpinner>(Resource.Id.StrategyAgeSpinner);
        private MaterialSpinner RoiSpinner => FindViewById<MaterialSpinner>(Resource.Id.RoiSpinner);
        private MaterialSpinner RoiPeriodSpinner => FindViewById<MaterialSpinner>(Resource.Id.RoiPeriodSpinner);
        private MaterialSpinner FollowersAmountSpinner => FindViewById<MaterialSpinner>(Resource.Id.FollowersAmountSpinner);
        private MaterialSpinner FundsInManagementSpinner => FindViewById<MaterialSpinner>(Resource.Id.FundsInManagementSpinner);

        private MaterialRangeSlider CommissionRateRangeSlider => FindViewById<MaterialRangeSlider>(Resource.Id.CommissionRateRangeSlider);
        private MaterialRangeSlider ManagementFeeRangeSlider => FindViewById<MaterialRangeSlider>(Resource.Id.ManagementFeeRangeSlider);
        private MaterialRangeSlider PerformanceFeeRangeSlider => FindViewById<MaterialRangeSlider>(Resource.Id.PerformanceFeeRangeSlider);

        private ConstraintLayout ResetFiltersButton => FindViewById<ConstraintLayout>(Resource.Id.ResetFiltersButton);
        private TextView ResetFiltersButtonText => FindViewById<TextView>(Resource.Id.ResetFiltersButtonText);

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProvidersFilterViewModel>, IStrategyProvidersFilterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // For each spinner, ItemsSource supplies the choices and Text shows the selected
            // value. The converter passed here is the same instance OnLayoutCreated gives that
            // spinner's adapter, so the chosen value and the dropdown rows read the same way.
            bindingSet.BindProperty(AccountTypeSpinner, v => v.ItemsSource, vm => vm.AccountTypes)
                      .BindProperty(AccountTypeSpinner, v => v.Text, vm => vm.SelectedAccountType, StrategyProviderAccountTypeToStringConverter.Instance);
            bindingSet.BindProperty(StrategyAgeSpinner, v => v.ItemsSource, vm => vm.StrategyAges)
                      .BindProperty(StrategyAgeSpinner, v => v.Text, vm => vm.SelectedStrategyAge, StrategyAgeToStringConverter.Instance);
            bindingSet.BindProperty(RoiSpinner, v => v.ItemsSource, vm => vm.StrategyRois)
                      .BindProperty(RoiSpinner, v => v.Text, vm => vm.SelectedStrategyRoi, StrategyRoiToStringConverter.Instance);
            bindingSet.BindProperty(RoiPeriodSpinner, v => v.ItemsSource, vm => vm.StrategyRoiPeriods)
                      .BindProperty(RoiPeriodSpinner, v => v.Text, vm => vm.SelectedStrategyRoiPeriod, StrategyRoiPeriodToStringConverter.Instance);
            bindingSet.BindProperty(FollowersAmountSpinner, v => v.ItemsSource, vm => vm.StrategyFollowersAmounts)
                      .BindProperty(FollowersAmountSpinner, v => v.Text, vm => vm.SelectedStrategyFollowersAmount, StrategyFollowersAmountToStringConverter.Instance);
            bindingSet.BindProperty(FundsInManagementSpinner, v => v.ItemsSource, vm => vm.StrategyFundsInManagements)
                      .BindProperty(FundsInManagementSpinner, v => v.Text, vm => vm.SelectedStrategyFundsInManagement, StrategyFundsInManagementToStringConverter.Instance);

            // The sliders get no property-level bindings here; each one's data context becomes a
            // sub view model, so the slider's own bindings resolve against that object instead of
            // the filter view model.
            bindingSet.BindDataContext(CommissionRateRangeSlider, vm => vm.CommissionRateRangeViewModel);
            bindingSet.BindDataContext(ManagementFeeRangeSlider, vm => vm.ManagementFeeRangeViewModel);
            bindingSet.BindDataContext(PerformanceFeeRangeSlider, vm => vm.PerformanceFeeRangeViewModel);

            // The reset button's click and its enabled state both follow ResetFiltersCommand, so
            // what resetting does is decided in the view model.
            bindingSet.BindClickAndEnability(ResetFiltersButton, vm => vm.ResetFiltersCommand);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            AccountTypeSpinner.Hint = MobileStrings.AccountType;
            StrategyAgeSpinner.Hint = MobileStrings.StrategyAge;
            // This hint is a fixed literal, not a MobileStrings entry, so it reads the same in
            // every language.
            RoiSpinner.Hint = "ROI %";
            RoiPeriodSpinner.Hint = MobileStrings.Copy_RoiPeriod;
            FollowersAmountSpinner.Hint = MobileStrings.Copiers;
            FundsInManagementSpinner.Hint = MobileStrings.StrategyProvidersFilterView_CopyingCapitalUSD;

            // Slider Text is the slider's label; the value range itself comes from the data
            // context bound in CreateBindings.
            CommissionRateRangeSlider.Text = MobileStrings.StrategyProvidersFilterView_VolumeFee_USDPerMil;
            ManagementFeeRangeSlider.Text = MobileStrings.StrategyProvidersFilterView_ManagementFeeWithPercent;
            PerformanceFeeRangeSlider.Text = MobileStrings.StrategyProvidersFilterView_PerformanceFee_PercentFromHighWaterMark;

            ResetFiltersButtonText.Text = MobileStrings.ResetFilters;
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Each adapter is told to draw its items as plain text through the converter that
            // matches its spinner. If a converter here were swapped without changing the matching
            // binding in CreateBindings, the dropdown rows and the selected text would read
            // differently.
            AccountTypeSpinner.Adapter.SetPlainTextItemView(StrategyProviderAccountTypeToStringConverter.Instance);
            StrategyAgeSpinner.Adapter.SetPlainTextItemView(StrategyAgeToStringConverter.Instance);
            RoiSpinner.Adapter.SetPlainTextItemView(StrategyRoiToStringConverter.Instance);
            RoiPeriodSpinner.Adapter.SetPlainTextItemView(StrategyRoiPeriodToStringConverter.Instance);
            FollowersAmountSpinner.Adapter.SetPlainTextItemView(StrategyFollowersAmountToStringConverter.Instance);
            FundsInManagementSpinner.Adapter.SetPlainTextItemView(StrategyFundsInManagementToStringConverter.Instance);
        }
    }
}
