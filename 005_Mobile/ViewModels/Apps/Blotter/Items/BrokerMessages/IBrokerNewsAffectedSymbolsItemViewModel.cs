using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// A message of the broker about some symbols.
    /// </summary>
    public interface IBrokerNewsAffectedSymbolsItemViewModel : IBrokerNewsItemViewModel
    {
        IMobileCommand ShowAffectedSymbolsCommand { get; }
    }
}
