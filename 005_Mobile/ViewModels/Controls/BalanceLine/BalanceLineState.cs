namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The page of the balance line that is shown.
    /// </summary>
    public enum BalanceLineState
    {
        BalancePage,
        BalanceInUsdPage,
        FreeMarginPage,
        TradingSessionsPage,
        BonusesPage
    }
}
