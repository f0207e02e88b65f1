/*
 * The states of a copying; view models test them to choose which actions to show.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public enum CopyingStatus
    {
        Pending,
        Replicating,
        Updating,
        Stopping,
        Stopped
    }
}
