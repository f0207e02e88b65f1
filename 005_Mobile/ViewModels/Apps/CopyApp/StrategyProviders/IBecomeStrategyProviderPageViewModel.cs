using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// The link where a trader becomes a strategy provider, to copy or share.
    /// </summary>
    public interface IBecomeStrategyProviderPageViewModel : INavigatableViewModel
    {
        string Link { get; }

        IMobileCommand CopyCommand { get; }

        IMobileCommand ShareCommand { get; }
    }
}
