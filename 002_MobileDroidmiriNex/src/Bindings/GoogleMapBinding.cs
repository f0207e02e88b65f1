/*
 * Shows a bound coordinate on a Google map even when the value arrives before the map does.
 * SetValueImpl and the map-ready callback each store their half of the state and call
 * ShowCoordinate, which acts only once both a map and a coordinate are present. Each show clears
 * the map first, so only the latest coordinate keeps a marker.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Mobile.ViewModels.Chart;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Centres the map on the bound coordinate and marks it, once the map is ready.
    /// </summary>
    public class GoogleMapBinding : MvxAndroidTargetBinding<MapView, MapCoordinate>
    {
        /// <summary>
        /// Camera zoom level passed to NewLatLngZoom every time a coordinate is shown.
        /// </summary>
        private const float Zoom = 10f;

        private readonly MapReadyCallback _callback;
        private GoogleMap _map;
        private MapCoordinate? _coordinate;

        public GoogleMapBinding(MapView mapView) : base(mapView)
        {
            _callback = new MapReadyCallback(this);
            // GetMapAsync answers through the Java callback object, which forwards the map to
            // OnMapReady.
            mapView.GetMapAsync(_callback);
        }

        protected override void SetValueImpl(MapView target, MapCoordinate value)
        {
            _coordinate = value;
            ShowCoordinate();
        }

        private void OnMapReady(GoogleMap map)
        {
            _map = map;
            ShowCoordinate();
        }

        private void ShowCoordinate()
        {
            if (_map == null || _coordinate == null)
            {
                return;
            }

            var position = new LatLng(_coordinate.Value.Latitude, _coordinate.Value.Longitude);
            _map.Clear();
            _map.AddMarker(new MarkerOptions().SetPosition(position));
            _map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(position, Zoom));
        }

        /// <summary>
        /// Java-side listener that holds the binding, so the map-ready call can reach the private
        /// OnMapReady.
        /// </summary>
        private sealed class MapReadyCallback : Java.Lang.Object, IOnMapReadyCallback
        {
            private readonly GoogleMapBinding _binding;

            public MapReadyCallback(GoogleMapBinding binding)
            {
                _binding = binding;
            }

            public void OnMapReady(GoogleMap googleMap)
            {
                _binding.OnMapReady(googleMap);
            }
        }
    }
}
