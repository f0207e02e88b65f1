/*
 * One entry per network handle. Link and capability parts are each nullable, because the logger
 * rebuilds the entry to update either half separately.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidNetworkInfo
    {
        public DroidNetworkInfo
        (
            long networkHandle,
            DroidNetworkLinkInfo linkInfo,
            DroidNetworkCapabilitiesInfo capabilities
        )
        {
            NetworkHandle = networkHandle;
            Capabilities = capabilities;
            LinkInfo = linkInfo;
        }

        public long NetworkHandle { get; }
        public DroidNetworkLinkInfo LinkInfo { get; }
        public DroidNetworkCapabilitiesInfo Capabilities { get; }
    }
}
