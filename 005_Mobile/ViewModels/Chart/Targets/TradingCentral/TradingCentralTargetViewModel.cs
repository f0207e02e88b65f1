/*
 * Builds the two chart levels of one Trading Central target once, at construction. The pivot
 * becomes a blue risk level, and the target becomes a condition level, green for a buy and red
 * otherwise. The target level carries its distance from the pivot in pips and a command that hands
 * the target back to the caller's select callback. The collection is not changed after
 * construction, so a changed target needs a new view model.
 */
using System;
using System.Collections.ObjectModel;
using Common.Domain.Traders;
using Common.Domain.Trading.Signals.Common;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
    /// <summary>
    /// A Trading Central target on the chart's main panel: its pivot (where the scenario fails) and its target, labelled with
    /// its distance from the pivot in pips; tapping the target selects it.
    /// </summary>
    public sealed class TradingCentralTargetViewModel : ViewModelBase, ITradingCentralTargetViewModel, ITradingCentralTargetLevelsViewModel
    {
        public TradingCentralTargetViewModel(ITradingCentralTarget target, double pipSize, IPanelContext panelContext, IChartColorsViewModel colorsViewModel,
                                             Action<ITradingCentralTarget> select)
        {
            // The distance is always positive and rounded to one decimal: target 1.1050, pivot
            // 1.1000 and pip size 0.0001 give 50.0.
            double pips = Math.Round(Math.Abs(target.TargetPrice - target.PivotPrice) / pipSize, 1);
            Levels = new ObservableCollection<TradingCentralLevelWrapperViewModel>
            {
                new TradingCentralPivotLevelWrapperViewModel(
                    new TradingCentralLevelViewModel(target.PivotPrice, TradingCentralLevelColor.Blue, TradingCentralLevelType.Risk), panelContext, colorsViewModel),
                new TradingCentralTargetLevelWrapperViewModel(
                    new TradingCentralLevelViewModel(target.TargetPrice, target.TradeSide == TradeSide.Buy ? TradingCentralLevelColor.Green : TradingCentralLevelColor.Red,
                                                     TradingCentralLevelType.Condition),
                    panelContext, colorsViewModel, string.Format(MobileStrings.Target_0, $"{pips} {MobileStrings.PipsAsObjective}"), () => select(target))
            };
        }

        /// <summary>
        /// Returns this same object, so one instance serves both interfaces.
        /// </summary>
        public ITradingCentralTargetLevelsViewModel MainThreadTradingCentralViewModel => this;

        public ObservableCollection<TradingCentralLevelWrapperViewModel> Levels { get; }
    }
}
