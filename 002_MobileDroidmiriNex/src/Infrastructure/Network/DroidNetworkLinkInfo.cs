/*
 * Keeps only the interface name from Android LinkProperties; no other link property is stored.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidNetworkLinkInfo
    {
        public DroidNetworkLinkInfo(string interfaceName)
        {
            InterfaceName = interfaceName;
        }

        public string InterfaceName { get; }
    }
}
