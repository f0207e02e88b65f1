using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    /// <summary>
    /// The position's label, comment and the channel it was opened through.
    /// </summary>
    public interface IPositionDetailsAdditionalInfoCardViewModel : INotifyPropertyChanged
    {
        string Label { get; }

        string Comment { get; }

        string Channel { get; }

        bool IsChannelVisible { get; }
    }
}
