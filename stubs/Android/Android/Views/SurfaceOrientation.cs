// Stand-in for android.view.Surface ROTATION_* values.

namespace Android.Views
{
    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }
}
