using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// The link to the broker's web platform, where a trader becomes a strategy provider. Copying and
    /// sharing it need the device's clipboard and share sheet, which the app layer has no service for
    /// yet; until then the link is shown to be copied by hand.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BecomeStrategyProviderPageViewModel))]
    public sealed class BecomeStrategyProviderPageViewModel : ViewModelBase, IBecomeStrategyProviderPageViewModel
    {
        public BecomeStrategyProviderPageViewModel(IBuildConfiguration buildConfiguration)
        {
            Link = buildConfiguration.CTraderWebUrl;
        }

        public string AnalyticScreenId => "CopyBecomeStrategyProvider";

        public string Link { get; }

        public IMobileCommand CopyCommand { get; } = new MobileCommand(null);

        public IMobileCommand ShareCommand { get; } = new MobileCommand(null);
    }
}
