using Common.Domain.Account;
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
    /// The "refer" tab: a partner's referral link, or the request to become a partner.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ReferTabViewModel))]
    public class ReferTabViewModel : ViewModelBase, IReferTabViewModel, INavigatableViewModel, ITabViewModel, ITitleProvider
    {
        public ReferTabViewModel(PartnerProgramService partnerProgramService, IClipboardService clipboardService, IBrowserService browserService,
                                 IBuildConfiguration buildConfiguration, ITextSharingService textSharingService = null,
                                 ITradingAccountInfoRepository accountInfoRepository = null)
        {
            bool isPartner = accountInfoRepository?.TradingAccountInfo?.IsPartner ?? false;
            ReferralShareLinkViewModel = new ReferralShareLinkViewModel(
                new ShareLinkCommands(partnerProgramService.ReferralLink, clipboardService, textSharingService),
                isPartner,
                TermsHyperlinkViewModel.Create(buildConfiguration.PartnerInfo?.ReferalUrlBase, browserService));
            BecomePartnerViewModel = new BecomePartnerViewModel(partnerProgramService, !isPartner);
        }

        public string AnalyticScreenId => "Refer";

        public string Title => "Refer";

        public ReferralShareLinkViewModel ReferralShareLinkViewModel { get; }

        public BecomePartnerViewModel BecomePartnerViewModel { get; }
    }
}
