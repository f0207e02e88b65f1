namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// The favourite star of a strategy in the list: filled when it is a favourite, hollow otherwise.
    /// </summary>
    public static class ImageResourceId
    {
        public static int FavoriteDrawableId => Resource.Drawable.ic_star_on;

        public static int AddToFavoriteDrawableId => Resource.Drawable.ic_star_off;
    }
}
