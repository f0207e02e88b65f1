// Stand-in for Google Maps' MarkerOptions: keeps the marker's position.
namespace Android.Gms.Maps.Model
{
    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }
    }
}
