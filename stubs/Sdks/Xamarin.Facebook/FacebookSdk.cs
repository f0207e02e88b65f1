// Stand-in for the Facebook SDK: initialized, with its logging behaviours written to the log.
using Sdks;

namespace Xamarin.Facebook
{
    public static class FacebookSdk
    {
        public static bool IsInitialized => true;

        public static void AddLoggingBehavior(LoggingBehavior behavior) => SdkLog.Write("Facebook", $"logging behaviour {behavior}");
    }
}
