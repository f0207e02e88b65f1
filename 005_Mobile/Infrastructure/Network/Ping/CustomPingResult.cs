/*
 * Holds the counts, average round-trip time and error messages that IPingApiWrapper reports for
 * one address.
 */
namespace Mobile.Infrastructure.Network.Ping
{
    /// <summary>
    /// The outcome of pinging one address several times.
    /// </summary>
    public class CustomPingResult
    {
        public CustomPingResult(string address, int attempts, int successCount, long averageRoundTripMilliseconds, string[] errors)
        {
            Address = address;
            Attempts = attempts;
            SuccessCount = successCount;
            AverageRoundTripMilliseconds = averageRoundTripMilliseconds;
            Errors = errors;
        }

        public string Address { get; }

        public int Attempts { get; }

        public int SuccessCount { get; }

        public long AverageRoundTripMilliseconds { get; }

        /// <summary>
        /// The array is stored as given, not copied.
        /// </summary>
        public string[] Errors { get; }
    }
}
