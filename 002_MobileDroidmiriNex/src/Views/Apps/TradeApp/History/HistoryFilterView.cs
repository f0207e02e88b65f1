/*
 * Provides a full-screen screen for editing trade history filters: the sort field, the sort
 * direction, the period, and a custom from/to date range. Localize sets the hints and the reset
 * label. CreateBindings ties each spinner's option list and selected value to the view model, and
 * binds the date buttons both ways. It shows those date buttons only when a custom period is
 * available, and hides the reset button while the filter is in its default state. OnLayoutCreated
 * sets each spinner adapter to render its items with the same converter the matching Text binding
 * uses, so the list entries and the shown selection read alike.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Adapter;
using AndroidX.ViewPager2.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Tabs;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryFilterView : BaseFullScreenFragment<IHistoryFilterViewModel>
    {
        protected override int LayoutId => 2131427675;

        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the view.
        /// </summary>
        private MaterialSpinner SortByMaterialSpinner => FindViewById<MaterialSpinner>(2131232387);
        private MaterialSpinner TypeMaterialSpinner => FindViewById<MaterialSpinner>(2131232389);
        private MaterialSpinner PeriodMaterialSpinner => FindViewById<MaterialSpinner>(2131232384);
        private MaterialDateButton FromMaterialDateButton => FindViewById<MaterialDateButton>(2131232383);
        private MaterialDateButton ToMaterialDateButton => FindViewById<MaterialDateButton>(2131232388);
        private Button ResetDefaultButton => FindViewById<Button>(2131232385);

        protected override void Localize(View view)
        {
            base.Localize(view);

            SortByMaterialSpinner.Hint = MobileStrings.SortBy;
            TypeMaterialSpinner.Hint = MobileStrings.Type;
            PeriodMaterialSpinner.Hint = MobileStrings.Period;
            ResetDefaultButton.Text = MobileStrings.ResetDefault;
            FromMaterialDateButton.SetHint(MobileStrings.From);
            ToMaterialDateButton.SetHint(MobileStrings.To);
        }

        /// <summary>
        /// Builds on the base binding set so the bindings added here sit alongside those the base
        /// fragment creates.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IHistoryFilterViewModel>, IHistoryFilterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each spinner gets two bindings: ItemsSource for its options and Text for the
            // selected value, converted to a display string. Each date button gets a one-way
            // binding that formats the date as day/month/year with two-digit day and month, plus a
            // two-way Date binding so a picked date flows back to FromDate or ToDate. The reset
            // button is visible only while IsInDefaultState is false.
            bindingSet
                .BindProperty(SortByMaterialSpinner, v => v.ItemsSource, vm => vm.SortByOptions, MvxBindingMode.Default)
                .BindProperty(SortByMaterialSpinner, v => v.Text, vm => vm.SortBy,
                    HistoryFilterSortByOptionsToStringConverter.Instance, null, MvxBindingMode.Default)
                .BindProperty(TypeMaterialSpinner, v => v.ItemsSource, vm => vm.SortTypeOptions, MvxBindingMode.Default)
                .BindProperty(TypeMaterialSpinner, v => v.Text, vm => vm.SortingType,
                    HistoryFilterSortTypeToStringConverter.Instance, null, MvxBindingMode.Default)
                .BindProperty(PeriodMaterialSpinner, v => v.ItemsSource, vm => vm.PeriodOptions, MvxBindingMode.Default)
                .BindProperty(PeriodMaterialSpinner, v => v.Text, vm => vm.Period,
                    HistoryFilterPeriodToStringConverter.Instance, null, MvxBindingMode.Default)
                .BindOneWay(FromMaterialDateButton,
                    (v, value) => v.SetDateText("{0:dd/MM/yyyy}".Format(value)),
                    vm => vm.FromDate)
                .BindProperty(FromMaterialDateButton, v => v.Date, vm => vm.FromDate, MvxBindingMode.TwoWay)
                .BindOneWay(ToMaterialDateButton,
                    (v, value) => v.SetDateText("{0:dd/MM/yyyy}".Format(value)),
                    vm => vm.ToDate)
                .BindProperty(ToMaterialDateButton, v => v.Date, vm => vm.ToDate, MvxBindingMode.TwoWay)
                .BindVisibility(FromMaterialDateButton, vm => vm.IsCustomPeriodControlsAvailable, fallback: null)
                .BindVisibility(ToMaterialDateButton, vm => vm.IsCustomPeriodControlsAvailable, fallback: null)
                .BindClick(ResetDefaultButton, vm => vm.ResetDefaultCommand)
                .BindInvertedVisibility(ResetDefaultButton, vm => vm.IsInDefaultState);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Uses the same converter as the Text binding above, so dropdown rows and the selected
            // text show the same wording.
            SortByMaterialSpinner.Adapter
                .SetPlainTextItemView(HistoryFilterSortByOptionsToStringConverter.Instance);

            TypeMaterialSpinner.Adapter
                .SetPlainTextItemView(HistoryFilterSortTypeToStringConverter.Instance);

            PeriodMaterialSpinner.Adapter
                .SetPlainTextItemView(HistoryFilterPeriodToStringConverter.Instance);

            // Both buttons pick a date through a calendar, which fits the date-only text format
            // bound in CreateBindings.
            FromMaterialDateButton.Mode = DateTimeSelectionKind.DateCalendar;
            ToMaterialDateButton.Mode = DateTimeSelectionKind.DateCalendar;

            // Both date buttons get the same hint color so the From and To fields look alike.
            FromMaterialDateButton.SetHintTextColor(2131034167.ColorFromResourceId());
            ToMaterialDateButton.SetHintTextColor(2131034167.ColorFromResourceId());
        }
    }
}
