// Stand-in for android.os.IBinder.
using Android.Runtime;

namespace Android.OS
{
    public interface IBinder : IJavaObject
    {
    }
}
