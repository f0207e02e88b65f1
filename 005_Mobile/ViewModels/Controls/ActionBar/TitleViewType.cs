namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// What the action bar shows as its title.
    /// </summary>
    public enum TitleViewType
    {
        AccountSelectorWithAccessToken,
        PlainText,
        SymbolSelector,
        Connecting,
        WaitingForConnection
    }
}
