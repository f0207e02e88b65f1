/*
 * Contract the trade panel binds its protection switches to. Each protection has a checked flag
 * the user can write. Beside it sit read-only enabled flags, titles, subtitles, corrected flags
 * and warning commands, so only the implementation decides when a switch can be used.
 */
using System.ComponentModel;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// Stop loss, take profit and guaranteed stop loss of a trade on a target, at the target's levels.
    /// </summary>
    public interface ITargetTradeProtectionsViewModel : INotifyPropertyChanged
    {
        bool IsStopLossChecked { get; set; }

        bool IsTakeProfitChecked { get; set; }

        bool IsGuaranteedStopLossChecked { get; set; }

        bool IsStopLossSwitchEnabled { get; }

        bool IsTakeProfitSwitchEnabled { get; }

        /// <summary>
        /// The guaranteed stop loss state comes as its own value view model rather than as a plain
        /// property.
        /// </summary>
        IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

        string StopLossTitle { get; }

        string TakeProfitTitle { get; }

        string StopLossSubtitle { get; }

        string TakeProfitSubtitle { get; }

        string GuaranteedStopLossSubtitle { get; }

        bool IsGuaranteedStopLossSubtitleVisible { get; }

        bool IsCorrectedStopLoss { get; }

        bool IsCorrectedTakeProfit { get; }

        IMobileCommand StopLossWarningCommand { get; }

        IMobileCommand TakeProfitWarningCommand { get; }
    }
}
