/*
 * Shows a check box tree group header with no child rows. A tri-state title check box is bound
 * two-way to the group's checked state, with a toggle command for clicks. A settings image button
 * runs the open-settings command and is shown or hidden by the view model's visibility flag.
 */
using Android.Content;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	public class CheckBoxTreeGroupWithSettingsView : BindableConstraintView<CheckBoxTreeGroupWithSettingsView, ICheckBoxTreeGroupWithSettingsViewModel>
	{
		public CheckBoxTreeGroupWithSettingsView(Context context) : base(context, null)
		{
		}

		[UsedImplicitly]
		public CheckBoxTreeGroupWithSettingsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.CheckBoxTreeGroupSetting;

		private IndeterminateCheckBox TitleCheckBox => FindViewById<IndeterminateCheckBox>(Resource.Id.CheckBoxTreeGroupCheckBox);

		private AppCompatImageButton SettingsImageButton => FindViewById<AppCompatImageButton>(Resource.Id.CheckBoxTreeGroupSettingsImageButton);

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<CheckBoxTreeGroupWithSettingsView, ICheckBoxTreeGroupWithSettingsViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindText(TitleCheckBox, vm => vm.Title)
				.BindChecked(TitleCheckBox, vm => vm.IsChecked, MvxBindingMode.TwoWay)
				.BindClickAndEnability(TitleCheckBox, vm => vm.ToggleIsCheckedCommand);

			// The settings button's enabled state follows the command's can-execute state, while
			// SettingsVisible alone decides whether the button appears.
			bindingSet.BindClickAndEnability(SettingsImageButton, vm => vm.OpenSettingsCommand)
				.BindVisibility(SettingsImageButton, vm => vm.SettingsVisible);
		}
	}
}
