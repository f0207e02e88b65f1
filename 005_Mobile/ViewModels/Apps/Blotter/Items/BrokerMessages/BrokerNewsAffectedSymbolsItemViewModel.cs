/*
 * Builds the blotter row for a broker message that names affected symbols. The title goes to the
 * base item, and the summary, image and both commands are set once in the constructor. The item
 * itself is not kept, so this row shows the values the item had when it was built.
 */
using Common.Domain.Blotter.Events.BrokerMessages;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// A message of the broker about a symbol.
    /// </summary>
    public sealed class BrokerNewsAffectedSymbolsItemViewModel : BlotterItemViewModelBase, IBrokerNewsAffectedSymbolsItemViewModel
    {
        public BrokerNewsAffectedSymbolsItemViewModel(IBrokerMessageAffectedSymbolNewsItem item, IMobileCommand showDetailsCommand,
            IMobileCommand showAffectedSymbolsCommand)
            : base(item, item.Title)
        {
            ShowAffectedSymbolsCommand = showAffectedSymbolsCommand;
            // The summary is derived once from the HTML description through
            // BrokerMessageText.Summarize and stored, never recomputed.
            Summary = BrokerMessageText.Summarize(item.HtmlDescription);
            ImageViewModel = new BlotterImageViewModel(item.ImageUrl);
            ShowDetailsCommand = showDetailsCommand;
        }

        public string Summary { get; }

        public IBlotterImageViewModel ImageViewModel { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        /// <summary>Lists the message's symbol.</summary>
        public IMobileCommand ShowAffectedSymbolsCommand { get; }
    }
}
