namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// A follower stopped copying the strategy.
    /// </summary>
    public interface ICopyFollowerStoppedCopyingItemViewModel : ICopyFollowerItemViewModel
    {

    }
}
