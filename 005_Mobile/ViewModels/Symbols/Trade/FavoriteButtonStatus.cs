/*
 * Sets whether the favorite button is shown; Hidden is the enum's default value.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    public enum FavoriteButtonStatus
    {
        Hidden,
        Visible
    }
}
