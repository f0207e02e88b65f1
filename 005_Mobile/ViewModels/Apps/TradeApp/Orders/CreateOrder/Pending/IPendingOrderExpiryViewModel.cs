using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// When a pending order expires: a date and a time of day, and how long is left until then.
    /// </summary>
    public interface IPendingOrderExpiryViewModel : INotifyPropertyChanged
    {
        bool IsEnabled { get; set; }

        DateTime Date { get; set; }

        TimeSpan Time { get; set; }

        IValueViewModel<string> Duration { get; }
    }
}
