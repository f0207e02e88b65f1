namespace miriNex
{
    /// <summary>
    /// The app's resource ids under the short name some views use (R.Drawable, R.Dimension, R.Color …).
    /// </summary>
    public sealed class R : Mobile.Droid.miriNex.Resource
    {
    }
}
