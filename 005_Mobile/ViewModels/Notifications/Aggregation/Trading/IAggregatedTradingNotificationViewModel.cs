/*
 * Declares what a summed trading notification shows: fill and error counts with their flags,
 * whether there are several messages, the first message and a close command.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public interface IAggregatedTradingNotificationViewModel
    {
        bool HasSucceededOrders { get; }

        int SucceededOrdersCount { get; }

        bool HasErrors { get; }

        int ErrorsCount { get; }

        bool HasMultipleNotifications { get; }

        NotificationViewModel FirstNotification { get; }

        IMobileCommand CloseCommand { get; }
    }
}
