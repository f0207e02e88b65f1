/*
 * Confirmation dialog that cannot be cancelled by touching outside it.
 */
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Views
{
	public sealed class ModalConfirmationDialogFragment : ConfirmationDialogFragmentBase<IModalConfirmationDialogFragmentViewModel>
	{
		protected override bool IsTouchOutsideCancelable => false;
	}
}
