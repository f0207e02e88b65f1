// Stand-in for Play services' CommonStatusCodes.
namespace Android.Gms.Common.Apis
{
    public class CommonStatusCodes : Java.Lang.Object
    {
        public const int Success = 0;
        public const int NetworkError = 7;
        public const int InternalError = 8;
        public const int DeveloperError = 10;
        public const int Error = 13;
        public const int Interrupted = 14;
        public const int Timeout = 15;
        public const int Canceled = 16;
        public const int ApiNotConnected = 17;

        public static string GetStatusCodeString(int statusCode)
        {
            switch (statusCode)
            {
                case Success: return "SUCCESS";
                case NetworkError: return "NETWORK_ERROR";
                case InternalError: return "INTERNAL_ERROR";
                case DeveloperError: return "DEVELOPER_ERROR";
                case Error: return "ERROR";
                case Interrupted: return "INTERRUPTED";
                case Timeout: return "TIMEOUT";
                case Canceled: return "CANCELED";
                case ApiNotConnected: return "API_NOT_CONNECTED";
                // Play services names more codes than this stub, which reports those as unknown.
                default: return $"unknown status code: {statusCode}";
            }
        }
    }
}
