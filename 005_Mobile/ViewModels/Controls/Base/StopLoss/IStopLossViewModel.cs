using System.Collections.Generic;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>
    /// A stop loss in pips that may trail the price and is triggered by one of <see cref="TriggerMethods"/>.
    /// </summary>
    public interface IStopLossViewModel : IProtectionViewModel
    {
        bool IsTrailingStopLoss { get; set; }

        IReadOnlyList<IListOptionViewModel> TriggerMethods { get; }

        IListOptionViewModel SelectedTriggerMethod { get; set; }
    }
}
