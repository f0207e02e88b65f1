/*
 * Adds stop-loss options to the generic protection control. Once the layout is ready, it reveals
 * the extra-properties container. It then binds a trailing checkbox to IsTrailingStopLoss and a
 * trigger-side combo box to the view model's trigger methods and selection, and fills the labels
 * with localized text. The self-referencing TView constraint types the fluent binding set to the
 * concrete subclass.
 */
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.Base.StopLoss;
using MvvmCross.Binding.BindingContext;
using static Mobile.LocalizedStrings.MobileStrings;
using Context = Android.Content.Context;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
	public class StopLossControlBase<TView, TViewModel>: ProtectionControl<TView, TViewModel>
		where TView: StopLossControlBase<TView, TViewModel>
		where TViewModel: class, IStopLossViewModel
	{
		/// <summary>
		/// An auto-property initializer, so the StopLoss text is read once when the object is
		/// constructed, not on each access.
		/// </summary>
		protected override string Header { get; } = StopLoss;
		
		public StopLossControlBase(Context context, IAttributeSet attrs)
			:base(context, attrs)
		{
		}

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			AdditionalPropertiesContainer.Visibility = ViewStates.Visible;
		}

		/// <summary>
		/// Each of these accessors runs a fresh FindViewById lookup on every use; nothing is
		/// cached.
		/// </summary>
		private View AdditionalPropertiesContainer => FindViewById(Resource.Id.additionalPropertiesContainer);
		private CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.trailingStopLossCheckBox);
		
		protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss);

			bindingSet.BindComboBox(TriggerSideComboBox, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod);
			TriggerSideComboBox.Adapter.SetPlainTextItemView<Mobile.ViewModels.Controls.ListOption.IListOptionViewModel>(wrapper => wrapper.Title);
		}

		protected override void Localize()
		{
			base.Localize();
			TrailingStopLossCheckBox.Text = TrailingStopLoss;
			TriggerSideHint.Text = TriggerSide;
		}
		
		private TextView TriggerSideHint => FindViewById<TextView>(Resource.Id.triggerSideHint);
		private ComboBox TriggerSideComboBox => FindViewById<ComboBox>(Resource.Id.triggerSideComboBox);
	}
}
