// Stand-in for android.content.pm.ResolveInfo.
namespace Android.Content.PM
{
    public class ResolveInfo : Java.Lang.Object
    {
        internal ResolveInfo(ActivityInfo activityInfo)
        {
            ActivityInfo = activityInfo;
        }

        public ActivityInfo ActivityInfo { get; }
    }
}
