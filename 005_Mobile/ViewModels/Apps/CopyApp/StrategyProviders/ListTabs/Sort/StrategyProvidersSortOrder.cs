namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Sort
{
    /// <summary>
    /// The order of the list of strategies, the best first.
    /// </summary>
    public enum StrategyProvidersSortOrder
    {
        Rank,
        Roi,
        Copiers,
        CopyingCapital
    }
}
