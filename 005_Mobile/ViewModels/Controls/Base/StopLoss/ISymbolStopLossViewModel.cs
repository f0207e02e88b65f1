using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protection.StopLoss;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>
    /// A new order's stop loss: trailing, guaranteed, trigger method, and what the broker allows
    /// of each.
    /// </summary>
    public interface ISymbolStopLossViewModel : ISymbolProtectionViewModel, IStopLossViewModel
    {
        bool IsOrderTriggerMethodEnabled { get; }

        bool IsGuaranteedStopLoss { get; set; }

        IValueViewModel<StopLossState> StopLossStateViewModel { get; }

        IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }
}
