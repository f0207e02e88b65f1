namespace Mobile.ViewModels.Symbols.Trade
{
    public enum StatusButtonStatus
    {
        Invisible,
        Visible
    }
}
