// Stand-in for Plugin.Media's CrossMedia: the picker of this device.
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }
}
