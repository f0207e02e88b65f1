namespace Mobile.Droid.ViewModels.Menu
{
    /// <summary>
    /// Where the side menu puts separators between its items.
    /// </summary>
    public interface IMenuItemSeparatorInsertionStrategy
    {
    }
}
