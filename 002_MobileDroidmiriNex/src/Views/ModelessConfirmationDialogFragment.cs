/*
 * Confirmation dialog that touching outside it can cancel, and that reports the outside touch to
 * the view model.
 */
using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;

namespace Mobile.Droid.miriNex.Views
{
	public sealed class ModelessConfirmationDialogFragment : ConfirmationDialogFragmentBase<IModelessConfirmationDialogFragmentViewModel>
	{
		protected override bool IsTouchOutsideCancelable => true;

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IModelessConfirmationDialogFragmentViewModel>, IModelessConfirmationDialogFragmentViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// Bound by event name, so each cancel of this dialog, which raises TouchedOutside,
			// executes TouchedOutsideCommand.
			bindingSet.Bind(this).For(nameof(TouchedOutside)).To(vm => vm.TouchedOutsideCommand);
		}
	}
}
