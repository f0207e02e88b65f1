/*
 * Commands the EULA dialog binds to: acknowledge and continue, and open more details.
 */
using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    public interface IEulaViewModel : IDialogViewModel
    {
        IMobileCommand AcknowledgeAndContinueCommand { get; }

        IMobileCommand MoreDetailsCommand { get; }
    }
}
