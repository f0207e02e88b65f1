/*
 * Renders the footer row of the strategy provider history list. It binds the realized profit/loss
 * from the history tab view model into one text view, formats it with a decimal-to-string
 * converter and colors it by its sign, and fills the caption next to it with a localized label.
 * Both overrides call the base implementation first.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryFooterRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderHistoryTabViewModel>
    {
        public StrategyProviderHistoryFooterRecyclerViewHolder(
            View itemView,
            IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
        
        /// <summary>
        /// Each access runs a fresh FindViewById lookup on the item view; nothing is cached in a
        /// field.
        /// </summary>
        private TextView RealizedPlCaptionTextView => FindViewById<TextView>(Resource.Id.RealizedPlCaptionTextView);
        private TextView RealizedPlTextView => FindViewById<TextView>(Resource.Id.RealizedPlTextView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderHistoryTabViewModel>, IStrategyProviderHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Both bindings read the same RealizedPL.Value, so the number's text and its
            // sign-based color change together whenever the value changes.
            bindingSet
                .BindText(RealizedPlTextView, model => model.RealizedPL.Value, DecimalToStringConverter.Instance)
                .BindTextColorResourceId(RealizedPlTextView, vm => vm.RealizedPL.Value, ValueSignToColorConverter.Instance);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The caption is set once per Localize call rather than bound, because it does not
            // depend on the view model.
            RealizedPlCaptionTextView.Text = MobileStrings.RealizedPL;
        }
    }
}
