using System.Globalization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.SelectLanguageControl
{
    /// <summary>
    /// Shows the current interface language.
    /// </summary>
    public class SelectLanguageControlViewModel : ViewModelBase, ISelectLanguageControlViewModel
    {
        public SelectLanguageControlViewModel()
        {
            ShowSelectLanguageDialogCommand = new MobileCommand(RefreshLanguage);
        }

        public string SelectedLanguage => CultureInfo.CurrentUICulture.NativeName;

        public string SelectedCultureName => CultureInfo.CurrentUICulture.Name;

        public IMobileCommand ShowSelectLanguageDialogCommand { get; }

        private void RefreshLanguage()
        {
            RaisePropertyChanged(nameof(SelectedLanguage));
            RaisePropertyChanged(nameof(SelectedCultureName));
        }
    }
}
