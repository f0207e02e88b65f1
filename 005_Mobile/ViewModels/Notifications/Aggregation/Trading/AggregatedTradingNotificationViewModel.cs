/*
 * Sums trading results into one notification. Add counts a fill or a failure, and AddPlaced counts
 * a placed pending order; both keep only the first notification they are given. Every change
 * raises all count properties together. Close clears everything, raises the same properties and
 * then calls the closed action, so the object can gather a fresh batch.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    /// <summary>
    /// Trading results summed up: how many orders were filled and how many failed (a pending order placed is neither), with
    /// the first message in full.
    /// </summary>
    public class AggregatedTradingNotificationViewModel : ViewModelBase, IAggregatedTradingNotificationViewModel
    {
        private readonly Action _closed;
        private int _succeededOrdersCount;
        private int _errorsCount;
        /// <summary>
        /// Counted only towards HasMultipleNotifications, never as a fill or an error.
        /// </summary>
        private int _placedOrdersCount;
        private NotificationViewModel _firstNotification;

        public AggregatedTradingNotificationViewModel(Action closed)
        {
            _closed = closed;
            CloseCommand = new MobileCommand(Close);
        }

        public bool HasSucceededOrders => _succeededOrdersCount > 0;

        public int SucceededOrdersCount => _succeededOrdersCount;

        public bool HasErrors => _errorsCount > 0;

        public int ErrorsCount => _errorsCount;

        /// <summary>
        /// For example, one placed order and one fill make two, so HasMultipleNotifications is
        /// true.
        /// </summary>
        public bool HasMultipleNotifications => _succeededOrdersCount + _errorsCount + _placedOrdersCount > 1;

        public NotificationViewModel FirstNotification
        {
            get => _firstNotification;
            private set => SetProperty(ref _firstNotification, value);
        }

        public IMobileCommand CloseCommand { get; }

        public void Add(NotificationViewModel notification, bool succeeded)
        {
            // Only the first notification is kept; later ones change only the counts.
            FirstNotification ??= notification;
            if (succeeded)
            {
                _succeededOrdersCount++;
            }
            else
            {
                _errorsCount++;
            }

            RaiseCountsChanged();
        }

        /// <summary>
        /// A pending order placed: told in full when it is the first message, counted as no fill.
        /// </summary>
        public void AddPlaced(NotificationViewModel notification)
        {
            FirstNotification ??= notification;
            _placedOrdersCount++;
            RaiseCountsChanged();
        }

        /// <summary>
        /// The counts are reset before _closed is called, so the callback sees an empty batch.
        /// </summary>
        private void Close()
        {
            _succeededOrdersCount = 0;
            _errorsCount = 0;
            _placedOrdersCount = 0;
            FirstNotification = null;
            RaiseCountsChanged();
            _closed();
        }

        private void RaiseCountsChanged()
        {
            RaisePropertyChanged(nameof(SucceededOrdersCount));
            RaisePropertyChanged(nameof(HasSucceededOrders));
            RaisePropertyChanged(nameof(ErrorsCount));
            RaisePropertyChanged(nameof(HasErrors));
            RaisePropertyChanged(nameof(HasMultipleNotifications));
        }
    }
}
