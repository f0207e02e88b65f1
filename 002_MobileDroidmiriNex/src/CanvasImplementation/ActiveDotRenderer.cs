/*
 * Android type for IActiveDotRenderer, declaring no members of its own.
 */
using Mobile.Views.Drawings.ShapeRenderers;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    public class ActiveDotRenderer : IActiveDotRenderer
    {
    }
}
