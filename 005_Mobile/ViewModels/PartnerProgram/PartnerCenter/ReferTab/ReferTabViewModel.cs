/*
 * Builds the refer tab's two panels from the user's partner status and rebuilds both whenever the
 * account reports a status change. The share link shows only for partners and the request panel
 * only for others, so at most one of them shows. Without an account info repository the user
 * counts as no partner. Without a text sharing service, sharing is disabled.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.TestTools.Clipboard;
using Mobile.ViewModels.TestTools.Sharing;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    /// <summary>
    /// The "refer" tab: a partner's referral link, or the request to become a partner; it follows the user's partner status.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ReferTabViewModel))]
    public class ReferTabViewModel : ViewModelBase, IReferTabViewModel, INavigatableViewModel, ITabViewModel, ITitleProvider
    {
        private readonly PartnerProgramService _partnerProgramService;
        private readonly IClipboardService _clipboardService;
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ITextSharingService _textSharingService;
        private readonly ITradingAccountInfo _accountInfo;
        private readonly IAnalyticService _analyticService;

        public ReferTabViewModel(PartnerProgramService partnerProgramService, IClipboardService clipboardService, IBrowserService browserService,
                                 IBuildConfiguration buildConfiguration, IAnalyticService analyticService, ITextSharingService textSharingService = null,
                                 ITradingAccountInfoRepository accountInfoRepository = null)
        {
            _partnerProgramService = partnerProgramService;
            _clipboardService = clipboardService;
            _browserService = browserService;
            _buildConfiguration = buildConfiguration;
            _textSharingService = textSharingService;
            _analyticService = analyticService;
            // Both optional services may be null. A null repository leaves _accountInfo null,
            // which skips the subscription and makes ShowPartnerStatus treat the user as no
            // partner.
            _accountInfo = accountInfoRepository?.TradingAccountInfo;
            if (_accountInfo != null)
            {
                _accountInfo.PartnerStatusChanged += ShowPartnerStatus;
            }

            // Runs once now so that both panel properties are set before the constructor returns.
            ShowPartnerStatus();
        }

        public string AnalyticScreenId => "Refer";

        public string Title => "Refer";

        public ReferralShareLinkViewModel ReferralShareLinkViewModel { get; private set; }

        public BecomePartnerViewModel BecomePartnerViewModel { get; private set; }

        private void ShowPartnerStatus()
        {
            // Example: with no account info this is false, so the share link is hidden and the
            // request panel is shown and checks the server for a pending review.
            bool isPartner = _accountInfo?.IsPartner ?? false;
            // Builds fresh instances each time; the referral link is read again from the service
            // on every rebuild.
            ReferralShareLinkViewModel = new ReferralShareLinkViewModel(
                new ShareLinkCommands(_partnerProgramService.ReferralLink, _clipboardService, _textSharingService, _analyticService),
                isPartner,
                TermsHyperlinkViewModel.Create(_buildConfiguration.PartnerInfo?.ReferalUrlBase, _browserService));
            // Built with visibility true, the request panel starts its own review check, so every
            // switch to non-partner causes a server call.
            BecomePartnerViewModel = new BecomePartnerViewModel(_partnerProgramService, !isPartner, _analyticService);
            RaisePropertyChanged(nameof(ReferralShareLinkViewModel));
            RaisePropertyChanged(nameof(BecomePartnerViewModel));
        }
    }
}
