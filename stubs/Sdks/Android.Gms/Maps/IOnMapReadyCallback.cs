// Stand-in for Google Maps' OnMapReadyCallback.
namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }
}
