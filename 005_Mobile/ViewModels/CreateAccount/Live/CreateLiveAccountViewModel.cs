/*
 * Builds the live-account form and wires its completion callback to a navigation close, so the
 * screen itself exposes only the form, an analytics id and a fixed initialized flag.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Live
{
    /// <summary>
    /// The new live account screen; it closes once the account is opened.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CreateLiveAccountViewModel))]
    public class CreateLiveAccountViewModel : ViewModelBase, ICreateLiveAccountViewModel
    {
        public CreateLiveAccountViewModel(TradingAccountsService accountsService, INavigationService navigationService)
        {
            // The lambda captures this instance, so the form closes exactly the screen that built
            // it.
            FormViewModel = new CreateLiveAccountFormViewModel(accountsService, () => navigationService.Close(this));
        }

        public string AnalyticScreenId => "Create live account";

        public ICreateLiveAccountFormViewModel FormViewModel { get; }

        /// <summary>
        /// Always true, so views never wait for initialization on this screen.
        /// </summary>
        public bool IsInitialized => true;
    }
}
