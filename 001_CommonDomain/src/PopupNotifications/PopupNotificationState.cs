namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// What a pop-up notification tells about.
    /// </summary>
    public enum PopupNotificationState
    {
        Stop,
        PartialStop,
        MaximumStop,
        PendingOrderExpired,
        PriceAlert
    }
}
