// Stand-in for android.media.AudioAttributes.
namespace Android.Media
{
    public sealed class AudioAttributes : Java.Lang.Object
    {
    }
}
