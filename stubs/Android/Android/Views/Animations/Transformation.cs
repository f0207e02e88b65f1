// Stand-in for android.view.animation.Transformation.
namespace Android.Views.Animations
{
    public class Transformation : Java.Lang.Object
    {
        public float Alpha { get; set; } = 1f;
    }
}
