/*
 * Android strategy for inserting separators between menu items.
 */
namespace Mobile.Droid.ViewModels.Menu
{
    public class DroidMenuItemSeparatorInsertionStrategy : IMenuItemSeparatorInsertionStrategy
    {
    }
}
