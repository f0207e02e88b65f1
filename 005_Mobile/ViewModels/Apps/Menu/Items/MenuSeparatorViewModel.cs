namespace Mobile.ViewModels.Apps.Menu.Items
{
    /// <summary>
    /// The line between two groups of side menu entries.
    /// </summary>
    public sealed class MenuSeparatorViewModel
    {
    }
}
