/*
 * Symbol stop-loss control that adds trailing, guaranteed and trigger-side options to the shared
 * symbol protection layout. CreateBindings wires each option to the view model. The main enable
 * checkbox and the guaranteed checkbox are enabled when their state equals TriggerMandatory, and
 * the guaranteed checkbox is hidden when its state is Prohibited. Prebind applies the same rules
 * directly from the current view model values, so the two methods must change together when a rule
 * changes.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
	public class SymbolStopLossControlBase<TView, TViewModel>: SymbolProtectionControl<TView, TViewModel> 
		where TView: SymbolStopLossControlBase<TView, TViewModel>
		where TViewModel: class, ISymbolStopLossViewModel
	{
		public SymbolStopLossControlBase(Context context, IAttributeSet attrs)
			:base(context, attrs)
		{
		}
		
		/// <summary>
		/// Expression-bodied, so the localized text is read on every access rather than once at
		/// construction.
		/// </summary>
		protected override string Header => Mobile.LocalizedStrings.MobileStrings.StopLoss;

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			AdditionalPropertiesContainer.Visibility = ViewStates.Visible;
		}
		
		private View AdditionalPropertiesContainer => FindViewById(Resource.Id.additionalPropertiesContainer);
		private CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.trailingStopLossCheckBox);
		private CheckBox GuaranteedStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.guaranteedStopLossCheckBox);
		private TextView TriggerSideHint => FindViewById<TextView>(Resource.Id.triggerSideHint);
		private ComboBox TriggerSideComboBox => FindViewById<ComboBox>(Resource.Id.triggerSideComboBox);
		
		protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			// The item view shows each option's Title; here it is set before BindComboBox, the
			// reverse of the order in StopLossControlBase.
			TriggerSideComboBox.Adapter.SetPlainTextItemView<Mobile.ViewModels.Controls.ListOption.IListOptionViewModel>(wrapper => wrapper.Title);

			bindingSet.BindComboBox(TriggerSideComboBox, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod);
			bindingSet.BindEnability(TriggerSideComboBox, vm => vm.IsOrderTriggerMethodEnabled);
			bindingSet.BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss);
			// EqualsToBooleanConverter takes TriggerMandatory as its parameter: a stop-loss state
			// of TriggerMandatory enables IsEnabledCheckBox and any other state disables it,
			// matching the comparison in Prebind.
			bindingSet.BindProperty(IsEnabledCheckBox, v => v.Enabled, 
				model => model.StopLossStateViewModel.Value,
				EqualsToBooleanConverter.Instance, StopLossState.TriggerMandatory);

			bindingSet.BindChecked(GuaranteedStopLossCheckBox, vm => vm.IsGuaranteedStopLoss);
			// Visibility and enabled state come from the same guaranteed state. Prohibited hides
			// the checkbox, TriggerMandatory enables it, and any other value shows it disabled.
			bindingSet.BindVisibility(GuaranteedStopLossCheckBox, vm => vm.GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance, GuaranteedStopLossState.Prohibited);
			bindingSet.BindProperty(GuaranteedStopLossCheckBox, v => v.Enabled, 
				model => model.GuaranteedStopLossStateViewModel.Value,
				EqualsToBooleanConverter.Instance, GuaranteedStopLossState.TriggerMandatory);
		}

		protected override void Localize()
		{
			base.Localize();
			GuaranteedStopLossCheckBox.Text = Mobile.LocalizedStrings.MobileStrings.GuaranteedStopLoss;
			TrailingStopLossCheckBox.Text = Mobile.LocalizedStrings.MobileStrings.TrailingStopLoss;
			TriggerSideHint.Text = Mobile.LocalizedStrings.MobileStrings.TriggerSide;
		}

		public override BindMode Prebind(TViewModel viewModel)
		{
			base.Prebind(viewModel);
			IsEnabledCheckBox.Enabled = viewModel.StopLossStateViewModel.Value == StopLossState.TriggerMandatory;
			TrailingStopLossCheckBox.Checked = viewModel.IsTrailingStopLoss;
			GuaranteedStopLossCheckBox.Checked = viewModel.IsGuaranteedStopLoss;
			GuaranteedStopLossCheckBox.Enabled = viewModel.GuaranteedStopLossStateViewModel.Value == GuaranteedStopLossState.TriggerMandatory;
			// The inverse test (not Prohibited) is turned into a view state, mirroring the
			// EqualToGoneConverter binding.
			GuaranteedStopLossCheckBox.Visibility = (viewModel.GuaranteedStopLossStateViewModel.Value != GuaranteedStopLossState.Prohibited).ToViewState();
			return BindMode.SkipRebind;				
		}
	}
}
