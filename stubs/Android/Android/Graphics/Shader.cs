// Stand-in for android.graphics.Shader.
namespace Android.Graphics
{
    public class Shader : Java.Lang.Object
    {
        public enum TileMode
        {
            Clamp,
            Repeat,
            Mirror,
        }
    }
}
