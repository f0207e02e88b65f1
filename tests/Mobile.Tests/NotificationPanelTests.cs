/*
 * Checks that the panel's State follows the notification it is currently showing, not the one
 * queued last. Closing the shown notification brings the next one forward and moves State to that
 * notification's state.
 */
using System.Linq;
using Common.Domain.PopupNotifications;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Xunit;

namespace Mobile.Tests
{
    public class NotificationPanelTests
    {
        [Fact]
        public void ThePanelShowsTheStateOfTheMessageItShows()
        {
            var panel = new NotificationPanelViewModel();
            int stateChanges = 0;
            // Counts only change notifications for State and ignores every other property.
            panel.PropertyChanged += (sender, e) => stateChanges += e.PropertyName == nameof(panel.State) ? 1 : 0;

            panel.Show(new NotificationViewModel("EURUSD Take profit", "Buy position of 2,000 closed"), PopupNotificationState.Stop);
            panel.Show(new NotificationViewModel("Margin level 1", "Margin level 92.76 % reached 100 %"), PopupNotificationState.PriceAlert);

            // The first notification is still shown, and the second waits in the queue.
            Assert.Equal(PopupNotificationState.Stop, panel.State);
            var queue = panel.Notifications.OfType<NotificationsQueueViewModel>().Single();
            queue.CloseCommand.Execute(null);
            Assert.Equal("Margin level 1", queue.CurrentNotification.Caption);
            Assert.Equal(PopupNotificationState.PriceAlert, panel.State);
            // State changed once, when the queue advanced; queuing the second notification did not
            // raise a change.
            Assert.Equal(1, stateChanges);
        }
    }
}
