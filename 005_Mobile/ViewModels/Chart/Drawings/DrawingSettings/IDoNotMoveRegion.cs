namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// Marks a settings row that the list keeps in place while rows are dragged.
    /// </summary>
    public interface IDoNotMoveRegion
    {
    }
}
