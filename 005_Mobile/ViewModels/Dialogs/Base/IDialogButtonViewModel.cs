/*
 * Declares a dialog button as a label bound to a command.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.Base
{
    public interface IDialogButtonViewModel
    {
        string Text { get; }

        IMobileCommand Command { get; }
    }
}
