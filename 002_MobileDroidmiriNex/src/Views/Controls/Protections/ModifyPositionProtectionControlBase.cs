/*
 * Provides a reusable Android control for editing a position protection. It inflates one shared
 * layout and fills in its labels in Localize. In CreateBindings it binds a checkbox, price and
 * pips numeric inputs, and three read-only text views to a view model implementing
 * IModifyPositionProtectionViewModel. Subclasses only supply Title, which becomes the checkbox
 * text. Each view property calls FindViewById on every access, so the views resolve only after the
 * layout has been inflated.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The self-referencing TView constraint lets the fluent binding set be typed on the concrete
    /// subclass, so binding lambdas see its members.
    /// </summary>
    public abstract class ModifyPositionProtectionControlBase<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : ModifyPositionProtectionControlBase<TView, TViewModel>
        where TViewModel : class, IModifyPositionProtectionViewModel
    {
        protected ModifyPositionProtectionControlBase(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Every subclass shares this layout, so each Resource.Id looked up below has to exist in
        /// it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.control_modify_position_protection;

        protected abstract string Title { get; }
        
        private IncrementableNumericControl PipsNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.pipsEdit);
        private IncrementableNumericControl PriceNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.priceEdit);
        private View ContentContainer => FindViewById(Resource.Id.contentContainer);
        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.balanceTextView);
        private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.profitTextView);
        private TextView EstimatedDistanceTextView => FindViewById<TextView>(Resource.Id.estimatedDistanceTextView);
        /// <summary>
        /// Protected, unlike the other views, so subclasses can reach the checkbox.
        /// </summary>
        protected CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.isEnabledCheckBox);
        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.priceTextView);
        private TextView PipsTextView => FindViewById<TextView>(Resource.Id.pipsTextView);

        protected override void Localize()
        {
            base.Localize();
            
            // Title is read from the subclass override when localization runs.
            IsEnabledCheckBox.Text = Title;
            // The pips label comes from a resolved broker-specific strings provider rather than
            // from MobileStrings.
            PipsTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
            PriceTextView.Text = MobileStrings.Price;
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled);
            // IsEnabled drives both the checkbox and the container's visibility, so unchecking the
            // box hides the price and pips inputs.
            bindingSet.BindVisibility(ContentContainer, vm => vm.IsEnabled);
            bindingSet.BindMaxDigitsAfterDot(PriceNumericControl, vm => vm.DigitsInfoViewModel.Value.Digits);
            // The price input is validated against the view model, with the pip size from
            // DigitsInfoViewModel passed as the last argument.
            bindingSet.BindWithValidation(PriceNumericControl, vm => vm.Price, null, v => v.DigitsInfoViewModel.Value.PipSize);

            // Pips binding and its digit limit are chained on the same set; the digit limit for
            // pips comes from PointDigits, not Digits.
            bindingSet
                .BindWithValidation(PipsNumericControl, vm => vm.PipsValue)
                .BindMaxDigitsAfterDot(PipsNumericControl, vm => vm.DigitsInfoViewModel.Value.PointDigits);
            
            // The cast gives the view-model expression the type decimal?.
            bindingSet.BindProperty(PipsNumericControl, 
                v => v.DefaultValue,
                vm => (decimal?) vm.PipsDefaultValue);
            
            // The balance percent is shown through BalancePercentConverter, not a format string.
            bindingSet.BindText(BalanceTextView,
                vm => vm.BalancePercent.Value,
                converter: BalancePercentConverter.Instance);

            // Profit and estimated distance both go through StringFormatConverter, with a
            // localized format string passed as the converter parameter.
            bindingSet.BindText(ProfitTextView,
                vm => vm.Profit.Value,
                converter: StringFormatConverter.Instance,
                converterParameter: MobileStrings.Protection_GrossProfit_0);

            bindingSet.BindText(EstimatedDistanceTextView,
                vm => vm.EstimatedDistance.Value,
                converter: StringFormatConverter.Instance,
                converterParameter: MobileStrings.Protection_EstimatedDistanceShort_0);
        }
    }
}
