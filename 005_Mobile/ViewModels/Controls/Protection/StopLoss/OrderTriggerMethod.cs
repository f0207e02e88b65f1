namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    /// <summary>
    /// Which price triggers a stop: the order's own side, the opposite side, or two ticks in a row
    /// of either.
    /// </summary>
    public enum OrderTriggerMethod
    {
        Trade,
        Opposite,
        DoubleTrade,
        DoubleOpposite
    }
}
