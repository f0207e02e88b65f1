/*
 * Shows the current app language in its own script and opens the language dialog. The culture name
 * comes from ICurrentCultureService on every read. The service's change event re-announces both
 * properties, so bound text follows a switch without polling.
 */
using System.Globalization;
using Common.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.SelectLanguageControl
{
    /// <summary>
    /// Shows the app language and opens the language choice.
    /// </summary>
    public class SelectLanguageControlViewModel : ViewModelBase, ISelectLanguageControlViewModel
    {
        private readonly ICurrentCultureService _currentCultureService;

        public SelectLanguageControlViewModel(ICurrentCultureService currentCultureService, INavigationService navigationService)
        {
            _currentCultureService = currentCultureService;
            // Subscribing in the constructor means a culture change is seen from the first moment
            // the control exists.
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
            // The navigate call is passed as a method group, so running the command opens the
            // language dialog and takes no argument.
            ShowSelectLanguageDialogCommand = new MobileCommand(navigationService.Navigate<ISelectLanguageDialogViewModel>);
        }

        public string SelectedLanguage
        {
            get
            {
                // CultureInfo.GetCultureInfo throws for a name the runtime does not know.
                CultureInfo culture = CultureInfo.GetCultureInfo(SelectedCultureName);
                // Title-cases the native name with the culture's own rules, so a lower-case name
                // such as "español" starts with a capital.
                return culture.TextInfo.ToTitleCase(culture.NativeName);
            }
        }

        public string SelectedCultureName => _currentCultureService.GetCurrentCultureName();

        public IMobileCommand ShowSelectLanguageDialogCommand { get; }

        /// <summary>
        /// Both properties come from the service, so both are re-announced on every change.
        /// </summary>
        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(nameof(SelectedLanguage));
            RaisePropertyChanged(nameof(SelectedCultureName));
        }
    }
}
