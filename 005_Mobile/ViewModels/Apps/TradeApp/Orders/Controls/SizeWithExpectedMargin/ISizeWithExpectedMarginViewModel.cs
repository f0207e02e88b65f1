using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    /// <summary>
    /// The order's size, the volume it comes to and the margin it needs for the chosen side.
    /// </summary>
    public interface ISizeWithExpectedMarginViewModel : INotifyPropertyChanged
    {
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        IValueViewModel<string> TradeSideAwareExpectedMarginDescription { get; }

        bool IsExpectedMarginVisible { get; }

        IValueViewModel<string> Volume { get; }

        bool IsVolumeVisible { get; }
    }
}
