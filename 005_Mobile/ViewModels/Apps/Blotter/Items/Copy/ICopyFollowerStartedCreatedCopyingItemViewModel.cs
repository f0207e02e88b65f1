namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// A follower started copying the strategy.
    /// </summary>
    public interface ICopyFollowerStartedCreatedCopyingItemViewModel : ICopyFollowerItemViewModel
    {
        string InvestmentAmount { get; }
    }
}
