using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Services.Browser;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.PartnerProgram
{
    /// <summary>
    /// The link to the partner program's terms, opened in the inner browser.
    /// </summary>
    public sealed class TermsHyperlinkViewModel : IHyperlinkViewModel
    {
        private TermsHyperlinkViewModel(string url, IBrowserService browserService)
        {
            Command = new MobileCommand(() => browserService.OpenInnerBrowser(url));
        }

        public string Title => "Terms and conditions";

        public IMobileCommand Command { get; }

        /// <summary>Null when the build names no partner site.</summary>
        public static IHyperlinkViewModel Create(string partnerSiteUrl, IBrowserService browserService)
        {
            return string.IsNullOrEmpty(partnerSiteUrl) ? null : new TermsHyperlinkViewModel(partnerSiteUrl.TrimEnd('/') + "/terms", browserService);
        }
    }
}
