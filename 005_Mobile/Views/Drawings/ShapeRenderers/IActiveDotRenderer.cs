namespace Mobile.Views.Drawings.ShapeRenderers
{
    /// <summary>
    /// Draws the marker of the active point of a chart drawing.
    /// </summary>
    public interface IActiveDotRenderer
    {
    }
}
