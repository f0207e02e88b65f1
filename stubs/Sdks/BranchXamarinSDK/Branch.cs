// Stand-in for Branch's client: settings are written to the log.
using Sdks;

namespace BranchXamarinSDK
{
    public class Branch
    {
        private static readonly Branch _instance = new Branch();

        public static bool Debug { get; set; }

        public static Branch GetInstance() => _instance;

        public void SetMaxRetries(int maxRetries) => SdkLog.Write("Branch", $"max retries: {maxRetries}");
    }
}
