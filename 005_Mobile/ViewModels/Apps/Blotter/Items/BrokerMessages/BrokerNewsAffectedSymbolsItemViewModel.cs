using Common.Domain.Blotter.Events.BrokerMessages;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// A message of the broker about a symbol.
    /// </summary>
    public sealed class BrokerNewsAffectedSymbolsItemViewModel : BlotterItemViewModelBase, IBrokerNewsAffectedSymbolsItemViewModel
    {
        public BrokerNewsAffectedSymbolsItemViewModel(IBrokerMessageAffectedSymbolNewsItem item, IMobileCommand showDetailsCommand)
            : base(item, item.Title)
        {
            Summary = BrokerMessageText.Summarize(item.HtmlDescription);
            ImageViewModel = new BlotterImageViewModel(item.ImageUrl);
            ShowDetailsCommand = showDetailsCommand;
        }

        public string Summary { get; }

        public IBlotterImageViewModel ImageViewModel { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        /// <summary>The symbols are listed by the trade app's affected symbols screen, not made yet.</summary>
        public IMobileCommand ShowAffectedSymbolsCommand { get; } = new MobileCommand(null);
    }
}
