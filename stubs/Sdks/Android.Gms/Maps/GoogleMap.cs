// Stand-in for Google Maps' GoogleMap (never handed out here: Maps need Play services).
namespace Android.Gms.Maps
{
    public sealed class GoogleMap : Java.Lang.Object
    {
        private GoogleMap()
        {
        }
    }
}
