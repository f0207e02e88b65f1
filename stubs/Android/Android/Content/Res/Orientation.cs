// Stand-in for the android.content.res.Configuration ORIENTATION_* values.
namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }
}
