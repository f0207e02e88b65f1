/*
 * Android implementation of IRecyclerViewIdleService; this class body declares no members.
 */
namespace Mobile.Droid.Infrastructure.Views
{
    public class RecyclerViewIdleService : IRecyclerViewIdleService
    {
    }
}
