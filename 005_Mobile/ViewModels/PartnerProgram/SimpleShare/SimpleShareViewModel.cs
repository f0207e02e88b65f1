/*
 * Shows the referral link with copy and share commands and the terms link. It has no visibility
 * flag and does not look at partner status. The commands come from the same ShareLinkCommands the
 * refer tab uses, so copying, sharing and analytics behave alike in both places.
 */
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.TestTools.Clipboard;
using Mobile.ViewModels.TestTools.Sharing;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    /// <summary>
    /// The referral link alone, to copy or share.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SimpleShareViewModel))]
    public class SimpleShareViewModel : ViewModelBase, INavigatableViewModel, ITabViewModel, ITitleProvider
    {
        private readonly ShareLinkCommands _commands;

        public SimpleShareViewModel(PartnerProgramService partnerProgramService, IClipboardService clipboardService, IBrowserService browserService,
                                    IBuildConfiguration buildConfiguration, IAnalyticService analyticService, ITextSharingService textSharingService = null)
        {
            // The optional sharing service may be null, and then ShareCommand cannot run.
            _commands = new ShareLinkCommands(partnerProgramService.ReferralLink, clipboardService, textSharingService, analyticService);
            // The type name is qualified because inside this class the bare name
            // TermsHyperlinkViewModel means the property below, not the type.
            TermsHyperlinkViewModel = PartnerProgram.TermsHyperlinkViewModel.Create(buildConfiguration.PartnerInfo?.ReferalUrlBase, browserService);
        }

        public string AnalyticScreenId => "Share";

        public string Title => "Share";

        public string Link => _commands.Link;

        public IMobileCommand CopyCommand => _commands.CopyCommand;

        public IMobileCommand ShareCommand => _commands.ShareCommand;

        public IHyperlinkViewModel TermsHyperlinkViewModel { get; }
    }
}
