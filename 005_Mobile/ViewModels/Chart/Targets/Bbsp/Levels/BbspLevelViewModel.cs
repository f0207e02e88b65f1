/*
 * Holds one BBSP level ready for drawing: its kind, title, raw price for placement, the pips text
 * already formatted, the panel it belongs to and the chart colors. Every value is fixed at
 * construction, so it never raises change notifications.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    /// <summary>
    /// A price level of a BBSP target placed on a chart panel; tapping its label selects the target.
    /// </summary>
    public sealed class BbspLevelViewModel : ViewModelBase, IBbspLevelViewModel
    {
        /// <summary>
        /// The select action is wrapped in a MobileCommand as given. The colors are exposed as
        /// MainThreadChartColorsViewModel to meet the provider interface.
        /// </summary>
        public BbspLevelViewModel(BbspLevelType levelType, string title, double price, string formattedPips, IPanelContext panelContext,
                                  IChartColorsViewModel colorsViewModel, Action select)
        {
            LevelType = levelType;
            Title = title;
            Price = price;
            FormattedPips = formattedPips;
            PanelContext = panelContext;
            MainThreadChartColorsViewModel = colorsViewModel;
            TapCommand = new MobileCommand(select);
        }

        public BbspLevelType LevelType { get; }

        public string Title { get; }

        public double Price { get; }

        public string FormattedPips { get; }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IMobileCommand TapCommand { get; }
    }
}
