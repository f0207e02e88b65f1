/*
 * An immutable latitude and longitude pair, stored exactly as given with no range checks.
 */
namespace Mobile.ViewModels.Chart
{
    public readonly struct MapCoordinate
    {
        public MapCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
