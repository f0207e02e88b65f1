namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Scroll events of the app's lists.
    /// </summary>
    public interface IRecyclerViewEvents
    {
    }
}
