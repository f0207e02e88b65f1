/*
 * Contract of the create-first-account dialog: a dialog view model with commands for a live
 * account, a demo account and ChangeMiriNexIdCommand.
 */
using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.CId
{
    public interface ICreateFirstAccountInExternalBrowserDialogFragmentViewModel : IDialogViewModel
    {
        IMobileCommand OpenLiveAccountCommand { get; }

        IMobileCommand OpenDemoAccountCommand { get; }

        IMobileCommand ChangeMiriNexIdCommand { get; }
    }
}
