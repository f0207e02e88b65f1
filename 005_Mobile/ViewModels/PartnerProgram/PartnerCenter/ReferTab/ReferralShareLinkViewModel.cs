/*
 * Wraps shared copy and share commands together with a visibility flag and the terms link.
 * Visibility is fixed at construction and needs both the caller's flag and a non-null link, so a
 * partner without a link sees nothing.
 */
using Mobile.ViewModels.Controls.Hyperlink;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    /// <summary>
    /// The referral link of a partner, shown once the user is one.
    /// </summary>
    public sealed class ReferralShareLinkViewModel
    {
        private readonly ShareLinkCommands _commands;

        public ReferralShareLinkViewModel(ShareLinkCommands commands, bool isVisible, IHyperlinkViewModel termsHyperlinkViewModel)
        {
            _commands = commands;
            // Example: isVisible true with a null link gives false.
            IsVisible = isVisible && commands.Link != null;
            TermsHyperlinkViewModel = termsHyperlinkViewModel;
        }

        public string Link => _commands.Link;

        public bool IsVisible { get; }

        public IMobileCommand CopyCommand => _commands.CopyCommand;

        public IMobileCommand ShareCommand => _commands.ShareCommand;

        public IHyperlinkViewModel TermsHyperlinkViewModel { get; }
    }
}
