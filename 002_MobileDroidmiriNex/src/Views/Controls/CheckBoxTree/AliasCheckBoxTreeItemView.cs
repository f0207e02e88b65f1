/*
 * Shows one alias entry of a check box tree. Its check box displays the title and is bound two-way
 * to the checked state. Taps on the check box run the toggle command, and taps on the image button
 * run the open-aliases command. Each command's can-execute state also enables or disables its
 * control.
 */
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Extensions;
using AndroidX.AppCompat.Widget;
using Android.Content;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	public class AliasCheckBoxTreeItemView : BindableConstraintView<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel>
	{
		public AliasCheckBoxTreeItemView(Context context) : base(context, null)
		{
		}

		protected override int LayoutId => Resource.Layout.AliasCheckBoxTreeItemView;

		/// <summary>
		/// Each access runs FindViewById, so this is only usable once the layout has been inflated.
		/// </summary>
		private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.CheckBoxTreeAliasCheckBox);

		private AppCompatImageButton OpenSymbolAliasesImageButton => FindViewById<AppCompatImageButton>(Resource.Id.CheckBoxTreeItemOpenSymbolAliasesImageButton);

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(CheckBox, vm => vm.Title)
				.BindChecked(CheckBox, vm => vm.IsChecked, MvxBindingMode.TwoWay)
				.BindClickAndEnability(CheckBox, vm => vm.ToggleIsCheckedCommand)
				.BindClickAndEnability(OpenSymbolAliasesImageButton, vm => vm.OpenSymbolAliasesCommand);
		}
	}
}
