namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    /// <summary>
    /// Whether the user may switch the stop loss: always (trigger mandatory), only as an order kept
    /// on the server (remote order), or not at all because the broker requires it.
    /// </summary>
    public enum StopLossState
    {
        TriggerMandatory,
        RemoteOrder,
        Required
    }
}
