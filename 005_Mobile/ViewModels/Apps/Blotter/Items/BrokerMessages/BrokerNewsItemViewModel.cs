/*
 * A broker news row: the base class keeps the event, its title and time, and this class adds a
 * plain-text summary, a picture holder and the command that opens the message.
 */
using Common.Domain.Blotter.Events.BrokerMessages;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// A message of the broker; its summary is the start of the message's text.
    /// </summary>
    public sealed class BrokerNewsItemViewModel : BlotterItemViewModelBase, IBrokerNewsItemViewModel
    {
        public BrokerNewsItemViewModel(IBrokerMessageNewsItem item, IMobileCommand showDetailsCommand)
            : base(item, item.Title)
        {
            // A null description gives an empty summary; text longer than 200 characters is cut
            // and ends with an ellipsis.
            Summary = BrokerMessageText.Summarize(item.HtmlDescription);
            ImageViewModel = new BlotterImageViewModel(item.ImageUrl);
            ShowDetailsCommand = showDetailsCommand;
        }

        public string Summary { get; }

        public IBlotterImageViewModel ImageViewModel { get; }

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
