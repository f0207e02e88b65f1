namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    /// <summary>
    /// The guaranteed stop loss option: not offered (prohibited, unavailable), switchable (trigger
    /// mandatory), or fixed on or off.
    /// </summary>
    public enum GuaranteedStopLossState
    {
        Prohibited,
        Unavailable,
        TriggerMandatory,
        Enabled,
        Disabled
    }
}
