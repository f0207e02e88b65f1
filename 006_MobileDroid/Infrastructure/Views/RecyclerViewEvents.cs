/*
 * Android implementation of IRecyclerViewEvents; this class body declares no members.
 */
namespace Mobile.Droid.Infrastructure.Views
{
    public class RecyclerViewEvents : IRecyclerViewEvents
    {
    }
}
