// Stand-in for Plugin.Media's PickMediaOptions.
namespace Plugin.Media.Abstractions
{
    public class PickMediaOptions
    {
        public int CompressionQuality { get; set; } = 100;
    }
}
