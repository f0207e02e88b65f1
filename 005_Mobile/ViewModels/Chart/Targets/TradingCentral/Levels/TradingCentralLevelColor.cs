/*
 * Colors a target level can take; their values run from 0 in declared order.
 */
namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    public enum TradingCentralLevelColor
    {
        Blue,
        Green,
        Red
    }
}
