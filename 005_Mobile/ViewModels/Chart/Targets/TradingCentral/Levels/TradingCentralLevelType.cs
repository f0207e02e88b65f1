/*
 * The two roles a target level can have, Condition then Risk.
 */
namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    public enum TradingCentralLevelType
    {
        Condition,
        Risk
    }
}
