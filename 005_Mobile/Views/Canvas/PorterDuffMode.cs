/*
 * Porter–Duff compositing rules for combining a source with the destination.
 */
namespace Mobile.Views.Canvas
{
    public enum PorterDuffMode
    {
        Clear,
        Src,
        SrcOver,
        SrcIn,
        Dst,
        DstOver,
        DstIn,
        SrcAtop
    }
}
