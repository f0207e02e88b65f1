/*
 * Keeps one list of panel items that holds at most the message queue and the trading summary, each
 * added once. Show and the trading methods first feed the child, then put it in the list; each
 * child removes itself through the callback it got at construction. The panel is visible while the
 * list is non-empty. State mirrors the queue and is re-announced whenever the queue's CurrentState
 * changes.
 */
using System.Collections;
using System.Collections.ObjectModel;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// The panel of in-app notifications: one queue of messages and one summary of trading results; shown while either holds any.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(NotificationPanelViewModel), typeof(INotificationPanelViewModel))]
    public class NotificationPanelViewModel : ViewModelBase, INotificationPanelViewModel
    {
        /// <summary>
        /// Holds only _queue and _trading; the Contains check in Add keeps each of them at most
        /// once, so Count is always 0, 1 or 2.
        /// </summary>
        private readonly ObservableCollection<object> _notifications = new ObservableCollection<object>();
        private readonly NotificationsQueueViewModel _queue;
        private readonly AggregatedTradingNotificationViewModel _trading;

        public NotificationPanelViewModel()
        {
            // The lambda reads the field when it runs, not now, so it still removes the queue even
            // though _queue is unassigned while this constructor call is made.
            _queue = new NotificationsQueueViewModel(() => Remove(_queue));
            _queue.PropertyChanged += (sender, e) =>
            {
                // Only CurrentState changes are forwarded, because State is the only panel
                // property derived from the queue.
                if (e.PropertyName == nameof(NotificationsQueueViewModel.CurrentState))
                {
                    RaisePropertyChanged(nameof(State));
                }
            };
            _trading = new AggregatedTradingNotificationViewModel(() => Remove(_trading));
        }

        public bool IsVisible => _notifications.Count > 0;

        public IEnumerable Notifications => _notifications;

        /// <summary>The state of the message the queue shows.</summary>
        public PopupNotificationState State => _queue.CurrentState;

        public void Show(NotificationViewModel notification, PopupNotificationState state)
        {
            _queue.Enqueue(notification, state);
            Add(_queue);
        }

        public void ShowTradingResult(NotificationViewModel notification, bool succeeded)
        {
            _trading.Add(notification, succeeded);
            Add(_trading);
        }

        /// <summary>
        /// Shows a pending order placed among the trading results, not as a fill.
        /// </summary>
        public void ShowOrderPlaced(NotificationViewModel notification)
        {
            _trading.AddPlaced(notification);
            Add(_trading);
        }

        private void Add(object item)
        {
            if (!_notifications.Contains(item))
            {
                _notifications.Add(item);
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        private void Remove(object item)
        {
            if (_notifications.Remove(item))
            {
                RaisePropertyChanged(nameof(IsVisible));
            }
        }
    }
}
