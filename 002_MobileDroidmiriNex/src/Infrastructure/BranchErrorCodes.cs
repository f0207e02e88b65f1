/*
 * Named constants for negative integer error codes, so callers can compare reported codes against
 * readable names instead of raw numbers.
 */
namespace Mobile.Droid.miriNex.Infrastructure
{
    public static class BranchErrorCodes
    {
        public const int PoorNetworkConnectivity = -113;
        public const int RequestToBranchServerTimedOut = -111;
        public const int InvalidRequest = -116;
        public const int UnableToReachBranchServers = -112;
        public const int SessionInitializationAlreadyHappened = -118;
    }
}
