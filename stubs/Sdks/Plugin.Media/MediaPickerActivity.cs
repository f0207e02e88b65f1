// Stand-in for Plugin.Media's picker activity (only its type is checked; it never starts here).
using Android.App;

namespace Plugin.Media
{
    public class MediaPickerActivity : Activity
    {
    }
}
