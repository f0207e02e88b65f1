namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Where the symbol overview shows the traders' sentiment card, if at all.
    /// </summary>
    public enum SymbolSentimentVisibility
    {
        Hidden,
        TopCard,
        BottomCard
    }
}
