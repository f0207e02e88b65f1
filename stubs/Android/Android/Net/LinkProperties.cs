// Stand-in for android.net.LinkProperties.
namespace Android.Net
{
    public class LinkProperties : Java.Lang.Object
    {
        internal LinkProperties(string interfaceName)
        {
            InterfaceName = interfaceName;
        }

        public string InterfaceName { get; }
    }
}
