/*
 * Describes the stop-loss form of a position: the trigger method picker, the trailing and
 * guaranteed flags, and the observable states that limit them.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModel : IModifyPositionProtectionViewModel
    {
        IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }

        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }

        /// <summary>
        /// The shown implementations make this false while either the trailing or the guaranteed
        /// flag is set.
        /// </summary>
        bool IsOrderTriggerMethodEnabled { get; }

        bool IsTrailingStopLoss { get; set; }

        bool IsGuaranteedStopLoss { get; set; }

        /// <summary>
        /// Wrapped in a value view model, so a view can watch the state change after construction.
        /// </summary>
        IValueViewModel<StopLossState> StopLossStateViewModel { get; }

        IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }
}
