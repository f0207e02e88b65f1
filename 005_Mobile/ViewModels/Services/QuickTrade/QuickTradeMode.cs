namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>
    /// How a trade button sends a market order while quick trade is on.
    /// </summary>
    public enum QuickTradeMode
    {
        SingleTap,
        DoubleTap
    }
}
