/*
 * Wraps a Trading Central target level with a ready-made pips label and a tap command. The caller
 * builds both, so this type only stores them.
 */
using System;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    /// <summary>
    /// The target level: also shows its distance in pips and opens the target's action sheet when tapped.
    /// </summary>
    public sealed class TradingCentralTargetLevelWrapperViewModel : TradingCentralLevelWrapperViewModel
    {
        public TradingCentralTargetLevelWrapperViewModel(ITradingCentralLevelViewModel tradingCentralLevelViewModel,
                                                         IPanelContext panelContext,
                                                         IChartColorsViewModel colorsViewModel,
                                                         string pipsWithTitle,
                                                         Action showActionSheet)
            : base(tradingCentralLevelViewModel, panelContext, colorsViewModel)
        {
            // The label is stored as given and never recomputed, so a changed distance needs a new
            // wrapper.
            PipsWithTitle = pipsWithTitle;
            // Tapping runs the callback the caller supplies; TradingCentralTargetViewModel passes
            // one that selects its target.
            ShowActionSheetCommand = new MobileCommand(showActionSheet);
        }

        public string PipsWithTitle { get; }

        public IMobileCommand ShowActionSheetCommand { get; }
    }
}
