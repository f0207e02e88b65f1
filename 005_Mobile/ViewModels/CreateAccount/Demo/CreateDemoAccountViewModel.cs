/*
 * Backs the standalone demo-account screen around one demo form, whose success closes this screen
 * through the navigation service; it is exported under its own type, and IsInitialized is always
 * true because nothing has to load first.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    /// <summary>
    /// The new demo account screen; it closes once the account is opened.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CreateDemoAccountViewModel))]
    public class CreateDemoAccountViewModel : ViewModelBase, ICreateDemoAccountViewModel
    {
        public CreateDemoAccountViewModel(TradingAccountsService accountsService, INavigationService navigationService)
        {
            FormViewModel = new CreateDemoAccountFormViewModel(accountsService, () => navigationService.Close(this));
        }

        public string AnalyticScreenId => "Create demo account";

        public ICreateDemoAccountFormViewModel FormViewModel { get; }

        public bool IsInitialized => true;
    }
}
