/*
 * Holds one target level's price, color and type, all fixed at construction. It has only get-only
 * properties, so it never raises change notifications. Placing it on a chart is left to
 * TradingCentralLevelWrapperViewModel.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    /// <summary>
    /// A price level of a Trading Central target.
    /// </summary>
    public sealed class TradingCentralLevelViewModel : ViewModelBase, ITradingCentralLevelViewModel
    {
        public TradingCentralLevelViewModel(double price, TradingCentralLevelColor levelColor, TradingCentralLevelType tradingCentralLevelType)
        {
            Price = price;
            LevelColor = levelColor;
            TradingCentralLevelType = tradingCentralLevelType;
        }

        public double Price { get; }

        public TradingCentralLevelColor LevelColor { get; }

        public TradingCentralLevelType TradingCentralLevelType { get; }
    }
}
