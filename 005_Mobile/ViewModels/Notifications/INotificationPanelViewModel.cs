/*
 * Read-only face of the notification panel for binding: its visibility, its items and the queue
 * state, with change notices.
 */
using System.Collections;
using System.ComponentModel;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    public interface INotificationPanelViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        IEnumerable Notifications { get; }

        PopupNotificationState State { get; }
    }
}
