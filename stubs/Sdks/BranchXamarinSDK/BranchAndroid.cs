// Stand-in for Branch's Android entry: a session starts with no deep link (nothing calls the listener back).
using Android.App;
using Android.Content;
using Sdks;

namespace BranchXamarinSDK
{
    public static class BranchAndroid
    {
        public static void GetAutoInstance(Context context) => SdkLog.Write("Branch", "auto instance");

        public static void Init(Activity activity, string branchKey, IBranchSessionInterface callback)
        {
            SdkLog.Write("Branch", $"session started (debug: {Branch.Debug}): no deep link here");
        }
    }
}
