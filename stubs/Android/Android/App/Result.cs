// Stand-in for the android.app.Activity RESULT_* codes.
namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }
}
