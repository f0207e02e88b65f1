namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Whether the app's lists are scrolling.
    /// </summary>
    public interface IRecyclerViewIdleService
    {
    }
}
