namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Where the sentiments card shows: above the other cards, below them, or not at all.
    /// </summary>
    public enum SymbolSentimentVisibility
    {
        Hidden,
        TopCard,
        BottomCard
    }
}
