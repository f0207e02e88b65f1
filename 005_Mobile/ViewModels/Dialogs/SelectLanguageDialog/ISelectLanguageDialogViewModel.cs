using System.Collections.Generic;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Settings.Language;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.SelectLanguageDialog
{
    /// <summary>
    /// The list of the app's languages; picking one switches to it and closes the dialog.
    /// </summary>
    public interface ISelectLanguageDialogViewModel : IDialogViewModel
    {
        IReadOnlyList<ILanguageViewModel> Languages { get; }

        /// <summary>Set by the list when the user picks a language.</summary>
        int SelectedLanguageIndex { get; set; }

        IMobileCommand CancelCommand { get; }
    }
}
