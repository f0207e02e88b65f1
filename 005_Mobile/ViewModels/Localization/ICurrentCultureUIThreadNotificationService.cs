using Common.Domain.Application.Events;

namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Tells views on the UI thread that the app language changed, so they localize again.
    /// </summary>
    public interface ICurrentCultureUIThreadNotificationService
    {
        IEvent<ICurrentCultureChangedUIThreadListener> CurrentCultureChangedEvent { get; }

        void RaiseCurrentCultureChanged();
    }
}
