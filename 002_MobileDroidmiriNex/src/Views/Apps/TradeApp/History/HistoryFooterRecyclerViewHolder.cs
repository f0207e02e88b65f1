/*
 * Shows the footer of a trade history list, with realized profit/loss, a realized total row and a
 * filter description, all bound to a HistoryTabViewModelBase. CreateBindings wires text, text
 * colour and visibility to the view model through converters, and Localize fills the one caption
 * that has no binding. The view lookups are expression-bodied properties, so each access calls
 * FindViewById again instead of reading a cached view.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

    public class HistoryFooterRecyclerViewHolder : BaseRecyclerViewHolder<HistoryTabViewModelBase>
    {
        private TextView RealizedPlCaptionTextView => FindViewById<TextView>(Resource.Id.RealizedPlCaptionTextView);
        private TextView RealizedPlTextView => FindViewById<TextView>(Resource.Id.RealizedPlTextView);

        private TextView RealizedTotalPlCaptionTextView => FindViewById<TextView>(Resource.Id.RealizedTotalPlCaptionTextView);

        private TextView RealizedTotalPlTextView => FindViewById<TextView>(Resource.Id.RealizedTotalPlTextView);

        private TextView FilterDescriptionTextView => FindViewById<TextView>(Resource.Id.FilterDescriptionTextView);

        public HistoryFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<HistoryTabViewModelBase>, HistoryTabViewModelBase> bindingSet)
        {
            // Text and colour both read RealizedPL.Value, so the number and its colour come from
            // the same value through separate converters.
            bindingSet.BindText(RealizedPlTextView, vm => vm.RealizedPL.Value, DecimalToStringConverter.Instance);
            bindingSet.BindTextColorResourceId(
                RealizedPlTextView, vm => vm.RealizedPL.Value, ValueSignToColorConverter.Instance);

            bindingSet.BindText(RealizedTotalPlTextView, vm => vm.RealizedTotalPL.Value, DecimalToStringConverter.Instance);
            bindingSet.BindTextColorResourceId(RealizedTotalPlTextView, vm => vm.RealizedTotalPL.Value,  ValueSignToColorConverter.Instance);

            // The caption depends on the tab type, not on any PL value, so a change of
            // TabsViewType alone changes the caption through the converter.
            bindingSet.BindText(
                RealizedPlCaptionTextView,
                vm =>vm.TabsViewType,
                ScreenTypeToRealizedTotalPLCaptionTextConverter.Instance,
                null,
                null,
                MvxBindingMode.Default);

            // The total caption and the total value below get identical visibility bindings with
            // TabsViewType.Total as converter parameter, so they show or hide together; changing
            // only one would split the row.
            bindingSet.BindVisibility(
                RealizedTotalPlCaptionTextView,
                vm => vm.TabsViewType,
                EqualToVisibleNotEqualToGoneConverter.Instance,
                Mobile.ViewModels.Base.Tabs.TabsViewType.Total);

            bindingSet.BindVisibility(RealizedTotalPlTextView,
                                      vm => vm.TabsViewType,
                                      EqualToVisibleNotEqualToGoneConverter.Instance,
                                      Mobile.ViewModels.Base.Tabs.TabsViewType.Total);

            // Bound without a converter, so the string appears exactly as the view model builds
            // it.
            bindingSet.Bind(FilterDescriptionTextView).To(vm => vm.FilterDescriptionString);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // This caption is set once in code after base.Localize, not bound.
            RealizedTotalPlCaptionTextView.Text = LocalizedStrings.HistoryTab_TotalRealizedPL;
        }
    }

}
