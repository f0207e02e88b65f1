using System;
using System.Collections.Generic;
using Common.Domain.PopupNotifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    /// <summary>
    /// Messages shown one at a time, each with its own state; closing one shows the next, closing the last empties the queue
    /// and puts back the state it starts with (whose icon, the done one, the trading summary shares).
    /// </summary>
    public class NotificationsQueueViewModel : ViewModelBase
    {
        private readonly Queue<(NotificationViewModel Notification, PopupNotificationState State)> _pending =
            new Queue<(NotificationViewModel, PopupNotificationState)>();
        private readonly Action _emptied;
        private NotificationViewModel _currentNotification;
        private PopupNotificationState _currentState;

        public NotificationsQueueViewModel(Action emptied)
        {
            _emptied = emptied;
            CloseCommand = new MobileCommand(Close);
        }

        public NotificationViewModel CurrentNotification
        {
            get => _currentNotification;
            private set => SetProperty(ref _currentNotification, value);
        }

        /// <summary>The state of the message shown.</summary>
        public PopupNotificationState CurrentState
        {
            get => _currentState;
            private set => SetProperty(ref _currentState, value);
        }

        public IMobileCommand CloseCommand { get; }

        public void Enqueue(NotificationViewModel notification, PopupNotificationState state)
        {
            if (CurrentNotification == null)
            {
                Show(notification, state);
            }
            else
            {
                _pending.Enqueue((notification, state));
            }
        }

        private void Close()
        {
            if (_pending.Count > 0)
            {
                (NotificationViewModel notification, PopupNotificationState state) = _pending.Dequeue();
                Show(notification, state);
            }
            else
            {
                CurrentNotification = null;
                CurrentState = default;
                _emptied();
            }
        }

        private void Show(NotificationViewModel notification, PopupNotificationState state)
        {
            CurrentState = state;
            CurrentNotification = notification;
        }
    }
}
