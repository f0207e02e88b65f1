/*
 * Declares what a rejected order row adds to a trade event: the order type text, the order id, the
 * reject reason, and a details action given as a label plus a command.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// An order was rejected.
    /// </summary>
    public interface IOrderRejectedItemViewModel : ITradeEventItemViewModel
    {
        string OrderTypeString { get; }

        long OrderId { get; }

        string RejectReasonText { get; }

        string ShowDetailsText { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
