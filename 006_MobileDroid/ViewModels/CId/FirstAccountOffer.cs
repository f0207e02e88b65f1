/*
 * Each time the main connection raises Connected, this reads the user's trading accounts and opens
 * the create-first-account dialog when the list is empty. The single instance subscribes in its
 * constructor, so a connection made before it is created is not seen. The accounts service and
 * navigation service are kept only for that handler.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.CId
{
    /// <summary>
    /// Each time the user signs in without any trading account, offers to create the first one.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FirstAccountOffer))]
    public sealed class FirstAccountOffer
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(FirstAccountOffer));

        private readonly TradingAccountsService _accountsService;
        private readonly INavigationService _navigationService;

        public FirstAccountOffer(ICIdMainConnectionManager connectionManager, TradingAccountsService accountsService, INavigationService navigationService)
        {
            _accountsService = accountsService;
            _navigationService = navigationService;
            // The returned task is discarded, but OfferIfNoAccountAsync catches every exception
            // itself, so none is left unobserved.
            connectionManager.Connected += () => _ = OfferIfNoAccountAsync();
        }

        private async Task OfferIfNoAccountAsync()
        {
            try
            {
                if ((await _accountsService.GetAccountsAsync()).Count == 0)
                {
                    _navigationService.Navigate<CreateFirstAccountInExternalBrowserDialogFragmentViewModel>();
                }
            }
            catch (Exception exception)
            {
                // A failed read is only logged, and no dialog is shown for that connection.
                Logger.Warn(exception, "Accounts could not be read");
            }
        }
    }
}
