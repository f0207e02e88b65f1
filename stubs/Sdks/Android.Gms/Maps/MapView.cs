// Stand-in for Google Maps' MapView: a plain, empty frame; the map is never ready without Play services.
using Android.Content;
using Android.Util;
using Android.Widget;
using Sdks;

namespace Android.Gms.Maps
{
    public class MapView : FrameLayout
    {
        public MapView(Context context, GoogleMapOptions options) : base(context)
        {
        }

        public MapView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            SdkLog.Write("GoogleMaps", "map not available: no Play services");
        }
    }
}
