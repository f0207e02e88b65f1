using Mobile.ViewModels.Apps.Menu;

namespace Mobile.Droid.ViewModels.Menu
{
    /// <summary>
    /// The side menu as the Android drawer shows it: header, balance line and entries.
    /// </summary>
    public interface IDroidMenuViewModel : IMenuViewModel
    {
    }
}
