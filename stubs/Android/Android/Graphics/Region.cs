// Stand-in for android.graphics.Region.
namespace Android.Graphics
{
    public class Region : Java.Lang.Object
    {
        public enum Op
        {
            Difference,
            Intersect,
            Union,
            Xor,
            ReverseDifference,
            Replace,
        }
    }
}
