// Stand-in for the android.util.Log priorities.
namespace Android.Util
{
    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7
    }
}
