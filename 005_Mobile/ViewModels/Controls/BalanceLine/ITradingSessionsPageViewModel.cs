using System.ComponentModel;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The world trading sessions open now and the current time.
    /// </summary>
    public interface ITradingSessionsPageViewModel : INotifyPropertyChanged
    {
        string TradingSessionsPrefix { get; }

        string TradingSessions { get; }

        string Time { get; }
    }
}
