namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// An item that loads its content only while it is on screen.
    /// </summary>
    public interface IVisibleAreaAware
    {
        bool IsInVisibleArea { get; set; }
    }
}
