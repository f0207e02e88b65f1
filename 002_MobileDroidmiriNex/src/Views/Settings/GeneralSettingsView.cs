/*
 * Builds the general settings tab: user time, a status-panel switch, the version, and combo boxes
 * for timezone offset, language and spark chart period, each tied to the view model.
 * OnLayoutCreated sets how each combo box's adapter renders items, CreateBindings connects values
 * and selections, and Localize fills the static titles from MobileStrings. The view properties
 * look their views up on every access rather than caching them.
 */
using System;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Settings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class GeneralSettingsView : TabFragment<GeneralSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.GeneralSettingsView;

        private TextView TimezoneSpinnerTitleTextView => FindViewById<TextView>(Resource.Id.timezoneSpinnerTitle);
        private TextView LanguageSpinnerTitleTextView => FindViewById<TextView>(Resource.Id.languageSpinnerTitle);
        private TextView StatusPanelTitleTextView => FindViewById<TextView>(Resource.Id.statusPanelTitle);
        private TextView VersionTitleTextView => FindViewById<TextView>(Resource.Id.technicalInformationTitle);
        private TextView SparkChartPeriodTextView => FindViewById<TextView>(Resource.Id.sparkChartPeriodTitle);

        private ComboBox TimezoneComboBox => FindViewById<ComboBox>(Resource.Id.timezoneComboBox);
        private TextView UserTimeTextView => FindViewById<TextView>(Resource.Id.userTimeView);
        private ComboBox LanguageComboBox => FindViewById<ComboBox>(Resource.Id.languageSpinner);
        private SwitchCompat StatusPanelSwitch => FindViewById<SwitchCompat>(Resource.Id.statusPanelSwitch);
        private ComboBox SparkChartPeriodComboBox => FindViewById<ComboBox>(Resource.Id.sparkChartPeriodComboBox);

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<GeneralSettingsTabViewModel>, GeneralSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The user time passes through StringFormatConverter with the pattern given, giving
            // 24-hour time followed by a day.month.year date. The version text view is fetched
            // from the passed view rather than through a property.
            bindingSet
                .BindText(UserTimeTextView, vm => vm.UserTime, StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}")
                .BindChecked(StatusPanelSwitch, vm => vm.ShowStatusPanel)
                .BindText(view.FindViewById<TextView>(Resource.Id.technicalInformationValue), vm => vm.Version);

            // Each combo box gets an item list and a selected-value path. The spark chart options
            // and selection come from the nested SparkChartSettingsViewModel.
            bindingSet
                .BindComboBox(TimezoneComboBox, vm => vm.TimezoneOffsets, vm => vm.TimezoneOffset)
                .BindComboBox(LanguageComboBox, vm => vm.Languages, vm => vm.SelectedLanguage)
                .BindComboBox(SparkChartPeriodComboBox, vm => vm.SparkChartSettingsViewModel.Options, vm => vm.SparkChartSettingsViewModel.SelectedSparkChartPeriod);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Language items use separate creators for dropdown rows and for the selected-item
            // view. Timezone offsets render as plain text through UtcTimeOffsetConverter, and
            // spark chart periods render as their option Title.
            LanguageComboBox.Adapter
                .SetDropdownItemViewCreator(SelectLanguageDropdownItemHolder.CreateAndInitialize)
                .SetSelectedItemViewCreator(SelectLanguageSelectedItemHolder.CreateAndInitialize);

            TimezoneComboBox.Adapter
                .SetPlainTextItemView(UtcTimeOffsetConverter.Instance);

            SparkChartPeriodComboBox.Adapter
                .SetPlainTextItemView<IListOptionViewModelWithValue<SparkChartPeriod>>(wrapper => wrapper.Title);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // Titles are set in code from MobileStrings each time Localize runs, not taken from
            // the layout.
            TimezoneSpinnerTitleTextView.Text = MobileStrings.Settings_TimezoneOffset;
            LanguageSpinnerTitleTextView.Text = MobileStrings.Language;
            StatusPanelTitleTextView.Text = MobileStrings.Settings_ShowStatusPanel;
            VersionTitleTextView.Text = MobileStrings.Settings_Version;
            SparkChartPeriodTextView.Text = MobileStrings.Settings_TimeframeForSparkCharts;
        }
    }
}
