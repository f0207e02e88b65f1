using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    /// <summary>
    /// One economic calendar event: what, when, which country and currency it touches.
    /// </summary>
    public interface INewsInfoViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        string FullName { get; }

        string Time { get; }

        string CountryCode { get; }

        string Currency { get; }

        string Description { get; }
    }
}
