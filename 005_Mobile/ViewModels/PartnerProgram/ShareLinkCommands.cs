/*
 * Builds the copy and share commands for one referral link and tracks an analytics event each time
 * either one runs. Both commands close over the constructor arguments, which never change, so
 * whether they can run is fixed when the object is made.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.Clipboard;
using Mobile.ViewModels.TestTools.Sharing;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.PartnerProgram
{
    /// <summary>
    /// Copying and sharing of the referral link.
    /// </summary>
    public sealed class ShareLinkCommands
    {
        /// <summary>Sharing is off when the platform gives no text sharing.</summary>
        public ShareLinkCommands(string link, IClipboardService clipboardService, ITextSharingService textSharingService, IAnalyticService analyticService)
        {
            Link = link;
            CopyCommand = new MobileCommand(() =>
            {
                clipboardService.SetText(link);
                analyticService.Track(new ShareLinkCopiedAnalyticEvent());
            }, () => link != null);
            ShareCommand = new MobileCommand(() =>
            {
                textSharingService.Share("Referral link", link);
                analyticService.Track(new ShareOpenedAnalyticEvent());
            }, () => link != null && textSharingService != null);
        }

        public string Link { get; }

        public IMobileCommand CopyCommand { get; }

        public IMobileCommand ShareCommand { get; }
    }
}
