// Stand-in for Plugin.Media's StoreCameraMediaOptions.
namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }
    }
}
