namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// Whether a trade tab shows one symbol or the whole account (where totals show).
    /// </summary>
    public enum TabsViewType
    {
        Symbol,
        Total
    }
}
