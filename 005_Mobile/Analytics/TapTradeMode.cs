namespace Mobile.Analytics
{
    /// <summary>
    /// How a trade button sends an order: not by a tap (it opens the ticket), or by a single or double tap.
    /// </summary>
    public enum TapTradeMode
    {
        None,
        SingleTap,
        DoubleTap
    }
}
