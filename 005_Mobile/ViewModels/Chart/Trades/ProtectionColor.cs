/*
 * Protection lines use Red for a stop loss and Green for a take profit.
 */
namespace Mobile.ViewModels.Chart.Trades
{
    public enum ProtectionColor
    {
        Green,
        GreenDarkened,
        Red,
        YellowDarkened
    }
}
