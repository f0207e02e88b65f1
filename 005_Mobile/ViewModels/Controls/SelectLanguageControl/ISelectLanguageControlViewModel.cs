using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.SelectLanguageControl
{
    public interface ISelectLanguageControlViewModel : INotifyPropertyChanged
    {
        /// <summary>The language's own name, e.g. "English".</summary>
        string SelectedLanguage { get; }

        /// <summary>The culture name, e.g. "en-US".</summary>
        string SelectedCultureName { get; }

        IMobileCommand ShowSelectLanguageDialogCommand { get; }
    }
}
