namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>
    /// What the floating action button of a screen opens.
    /// </summary>
    public enum ActionButtonType
    {
        SellOrBuy,
        MarketOrder,
        LimitOrder,
        StopOrder,
        OrderWithParameters
    }
}
