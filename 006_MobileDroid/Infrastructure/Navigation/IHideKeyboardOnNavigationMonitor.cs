namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Closes the soft keyboard whenever another screen is shown.
    /// </summary>
    public interface IHideKeyboardOnNavigationMonitor
    {
    }
}
