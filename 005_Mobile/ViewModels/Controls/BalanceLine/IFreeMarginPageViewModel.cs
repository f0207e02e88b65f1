using System.ComponentModel;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Free margin, used margin, margin level and stop-out level of the current account, as texts.
    /// </summary>
    public interface IFreeMarginPageViewModel : INotifyPropertyChanged
    {
        string FreeMargin { get; }

        string MarginUsed { get; }

        string MarginLevel { get; }

        string MarginStopoutLevel { get; }
    }
}
