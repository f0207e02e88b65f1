using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    /// <summary>
    /// Messages shown one at a time; closing one shows the next, closing the last empties the queue.
    /// </summary>
    public class NotificationsQueueViewModel : ViewModelBase
    {
        private readonly Queue<NotificationViewModel> _pending = new Queue<NotificationViewModel>();
        private readonly Action _emptied;
        private NotificationViewModel _currentNotification;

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

        public IMobileCommand CloseCommand { get; }

        public void Enqueue(NotificationViewModel notification)
        {
            if (CurrentNotification == null)
            {
                CurrentNotification = notification;
            }
            else
            {
                _pending.Enqueue(notification);
            }
        }

        private void Close()
        {
            CurrentNotification = _pending.Count > 0 ? _pending.Dequeue() : null;
            if (CurrentNotification == null)
            {
                _emptied();
            }
        }
    }
}
