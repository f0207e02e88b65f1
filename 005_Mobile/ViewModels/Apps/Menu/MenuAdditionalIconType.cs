namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The badge at the right of a side menu entry.
    /// </summary>
    public enum MenuAdditionalIconType
    {
        NewInside
    }
}
