namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// A bar period of the closing deal chart; the value is its length in minutes.
    /// </summary>
    public enum TimeFrame
    {
        M1 = 1,
        M5 = 5,
        M15 = 15,
        H1 = 60,
        H4 = 240,
        D1 = 1440,
        W1 = 10080
    }
}
