namespace Mobile.ViewModels.Symbols.Trade
{
    public enum StatusButtonStatus
    {
        Invisible,
        Visible,

        // The name the symbol header gives Invisible.
        Hidden = Invisible
    }
}
