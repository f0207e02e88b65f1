/*
 * Acknowledging records the CTraderEula confirmation through the repository and only then closes
 * the dialog; more details opens the build's terms link in the external browser and leaves the
 * dialog open. The Export attribute marks the view model multi-instance.
 */
using System.Threading.Tasks;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    /// <summary>
    /// The updated EULA: confirming it closes the dialog, more details opens its text in the browser.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(EulaViewModel))]
    public class EulaViewModel : ViewModelBase, IEulaViewModel
    {
        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly INavigationService _navigationService;

        public EulaViewModel(IAgreementConfirmationRepository agreementConfirmationRepository, INavigationService navigationService,
                             IBrowserService browserService, IBuildConfiguration buildConfiguration)
        {
            _agreementConfirmationRepository = agreementConfirmationRepository;
            _navigationService = navigationService;
            AcknowledgeAndContinueCommand = new AsyncCommand(AcknowledgeAsync);
            // The lambda reads ShareTermsLink from the build configuration each time the command
            // runs, not at construction.
            MoreDetailsCommand = new MobileCommand(() => browserService.OpenExternalBrowser(buildConfiguration.ShareTermsLink));
        }

        public string AnalyticScreenId => "EULA";

        public IMobileCommand AcknowledgeAndContinueCommand { get; }

        public IMobileCommand MoreDetailsCommand { get; }

        private async Task AcknowledgeAsync()
        {
            // With PublicCancellationToken.None, the confirmation cannot be cancelled from here.
            await _agreementConfirmationRepository.ConfirmAgreementAsync(AgreementType.CTraderEula, PublicCancellationToken.None);
            // Reached only after the confirmation completes; if it throws, the dialog is not
            // closed here.
            _navigationService.Close(this);
        }
    }
}
