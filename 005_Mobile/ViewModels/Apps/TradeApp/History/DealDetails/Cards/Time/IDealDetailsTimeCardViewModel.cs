using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Time
{
    /// <summary>
    /// When the deal's order was opened, executed, matched and closed.
    /// </summary>
    public interface IDealDetailsTimeCardViewModel : INotifyPropertyChanged
    {
        string OpeningTime { get; }

        string ExecutionTime { get; }

        string MatchingTime { get; }

        string ClosingTime { get; }

        bool IsExecutionTimeVisible { get; }

        bool IsMatchingTimeVisible { get; }

        bool IsClosingTimeVisible { get; }
    }
}
