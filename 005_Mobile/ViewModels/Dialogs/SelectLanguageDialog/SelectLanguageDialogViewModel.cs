/*
 * Lists the app languages with the current one marked, and treats setting the selected index as
 * the choice: it closes the dialog and then switches the culture. Cancel closes without switching.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Localization;
using Mobile.Infrastructure.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings.Language;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.SelectLanguageDialog
{
    public class SelectLanguageDialogViewModel : ViewModelBase, ISelectLanguageDialogViewModel
    {
        private readonly ICurrentCultureSwitchService _cultureSwitchService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// -1 means nothing has been chosen yet, so opening the dialog with the current language
        /// marked does not count as a choice.
        /// </summary>
        private int _selectedLanguageIndex = -1;

        public SelectLanguageDialogViewModel(ICurrentCultureService currentCultureService,
                                             ICurrentCultureSwitchService cultureSwitchService,
                                             INavigationService navigationService)
        {
            _cultureSwitchService = cultureSwitchService;
            _navigationService = navigationService;
            string current = currentCultureService.GetCurrentCultureName();
            // The mark compares culture names exactly, so a current name that is not in
            // AppLanguages leaves every item unmarked.
            Languages = AppLanguages.All.Select(culture => (ILanguageViewModel)new LanguageViewModel(culture, culture.Name == current)).ToList();
            CancelCommand = new MobileCommand(() => _navigationService.Close(this));
        }

        public string AnalyticScreenId => "Select language";

        public IReadOnlyList<ILanguageViewModel> Languages { get; }

        public IMobileCommand CancelCommand { get; }

        public int SelectedLanguageIndex
        {
            get => _selectedLanguageIndex;
            set
            {
                // Returns when the value did not change or lies outside the list, so setting the
                // same index again, or -1, does nothing; for example, with 5 languages only 0 to 4
                // switch.
                if (!SetProperty(ref _selectedLanguageIndex, value) || value < 0 || value >= Languages.Count)
                {
                    return;
                }

                _navigationService.Close(this);
                _cultureSwitchService.SwitchTo(Languages[value].CultureName);
            }
        }
    }
}
