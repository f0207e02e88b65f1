// Stand-in for Google Maps' CameraUpdateFactory.
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public static class CameraUpdateFactory
    {
        /// <summary>
        /// Builds the update directly; Google Maps instead throws if the maps SDK has not been
        /// initialized first.
        /// </summary>
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom)
        {
            return new CameraUpdate(latLng, zoom);
        }
    }
}
