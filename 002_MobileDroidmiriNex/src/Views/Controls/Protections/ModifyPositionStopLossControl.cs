/*
 * Android control for editing the stop loss of an existing position. It extends the shared
 * modify-position protection control with trigger-method, trailing and guaranteed stop loss
 * options. Once inflated, it adds its footer from a view stub, binds those extra views next to the
 * base bindings, and sets their localized labels.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The Register attribute gives the class a fixed Java name, which is the name layouts must use
    /// to inflate it.
    /// </summary>
    [Register("ctrader." + nameof(ModifyPositionStopLossControl))]
    public class ModifyPositionStopLossControl : ModifyPositionProtectionControlBase<ModifyPositionStopLossControl, IModifyPositionStopLossViewModel>
    {
        public ModifyPositionStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override string Title => MobileStrings.StopLoss;

        /// <summary>
        /// Each of these properties runs a fresh FindViewById on every access instead of caching
        /// the view.
        /// </summary>
        private ViewStub StopLossFooterViewStub => FindViewById<ViewStub>(Resource.Id.stopLossFooterViewStub);
        private TextView TriggerSideTextView => FindViewById<TextView>(Resource.Id.triggerMethodLabel);
        private CheckBox GuaranteedStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.guaranteedStopLossCheckBox);

        private ComboBox TriggerSideComboBox => FindViewById<ComboBox>(Resource.Id.triggerSideComboBox);
        private CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.trailingStopLossCheckBox);

        protected override void OnAfterInflate()
        {
            base.OnAfterInflate();
            // The null-conditional call tolerates a layout without the stub. Once inflated, a
            // ViewStub is removed from the hierarchy, so a later lookup returns null and a repeat
            // call does nothing.
            StopLossFooterViewStub?.Inflate();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ModifyPositionStopLossControl, IModifyPositionStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each combo box row shows the option's Title text rather than the option object
            // itself.
            TriggerSideComboBox?.Adapter.SetPlainTextItemView((IListOptionViewModelWithValue<OrderTriggerMethod> wrapper) => wrapper.Title);

            bindingSet.BindComboBox(TriggerSideComboBox, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod)
                .BindEnability(TriggerSideComboBox, vm => vm.IsOrderTriggerMethodEnabled);

            // The trailing flag is bound to its check box. The inherited enable check box has its
            // Enabled state driven by the stop loss state, passed through EqualsToBooleanConverter
            // with RemoteOrder as the parameter.
            bindingSet.BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss)
                .BindProperty(IsEnabledCheckBox, v => v.Enabled, model => model.StopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, StopLossState.RemoteOrder);

            // Visibility is compared against Disabled through EqualToGoneConverter, and
            // enabled-ness against Enabled through EqualsToBooleanConverter, each with the state
            // passed as the parameter.
            bindingSet.BindChecked(GuaranteedStopLossCheckBox, model => model.IsGuaranteedStopLoss)
                .BindVisibility(GuaranteedStopLossCheckBox, model => model.GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance, GuaranteedStopLossState.Disabled)
                .BindProperty(GuaranteedStopLossCheckBox, v => v.Enabled, model => model.GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, GuaranteedStopLossState.Enabled);
        }

        protected override void Localize()
        {
            base.Localize();

            // These lookups are not null-checked, unlike the ones in the bindings, so all three
            // views must exist in the inflated layout whenever Localize runs.
            GuaranteedStopLossCheckBox.Text = MobileStrings.GuaranteedStopLoss;
            TriggerSideTextView.Text = MobileStrings.TriggerSide;
            TrailingStopLossCheckBox.Text = MobileStrings.TrailingStopLoss;
        }
    }
}
