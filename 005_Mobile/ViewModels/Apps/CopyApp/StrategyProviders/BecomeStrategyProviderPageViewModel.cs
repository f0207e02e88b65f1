/*
 * Page offering the web platform link from the build configuration, with copy and share commands.
 * All three are delegated to one ShareLinkCommands object built in the constructor. Opening the
 * page tracks one analytics event per instance.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.PartnerProgram;
using Mobile.ViewModels.TestTools.Clipboard;
using Mobile.ViewModels.TestTools.Sharing;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// The link to the broker's web platform, where a trader becomes a strategy provider, to copy to
    /// the device's clipboard or share through its share sheet.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BecomeStrategyProviderPageViewModel))]
    public sealed class BecomeStrategyProviderPageViewModel : ViewModelBase, IBecomeStrategyProviderPageViewModel
    {
        private readonly ShareLinkCommands _commands;

        public BecomeStrategyProviderPageViewModel(IBuildConfiguration buildConfiguration, IClipboardService clipboardService,
                                                   IAnalyticService analyticService, ITextSharingService textSharingService = null)
        {
            // The sharing service is optional and is passed on as given, null included. The link,
            // the copy command and the share command all read from this object.
            _commands = new ShareLinkCommands(buildConfiguration.CTraderWebUrl, clipboardService, textSharingService, analyticService);
            analyticService.Track(new BecomeStrategyProviderOpenedEvent());
        }

        public string AnalyticScreenId => "CopyBecomeStrategyProvider";

        public string Link => _commands.Link;

        public IMobileCommand CopyCommand => _commands.CopyCommand;

        public IMobileCommand ShareCommand => _commands.ShareCommand;
    }
}
