// Stand-in for android.content.pm.ActivityInfo.
namespace Android.Content.PM
{
    public class ActivityInfo : Java.Lang.Object
    {
        internal ActivityInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
