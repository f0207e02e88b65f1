namespace Mobile.ViewModels.Apps.TradeApp.News
{
    /// <summary>
    /// The day heading over the events of that day.
    /// </summary>
    public interface IHeaderNewsInfoViewModel
    {
        string Title { get; }
    }
}
