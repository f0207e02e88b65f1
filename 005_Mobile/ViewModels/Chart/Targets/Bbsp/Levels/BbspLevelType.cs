/*
 * Kinds of BBSP level a chart can draw; their values run from 0 in declared order.
 */
namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    public enum BbspLevelType
    {
        Buy,
        BuyTarget,
        Entry,
        FxStarsTarget,
        Present,
        Sell,
        StopLoss,
        TakeProfit
    }
}
