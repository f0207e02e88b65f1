// Stand-in for Google Maps' GoogleMap (never handed out here: Maps need Play services); keeps its markers and camera.
using System.Collections.Generic;
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public sealed class GoogleMap : Java.Lang.Object
    {
        private readonly List<MarkerOptions> _markers = new List<MarkerOptions>();

        private GoogleMap()
        {
        }

        public IReadOnlyList<MarkerOptions> Markers => _markers;

        public CameraUpdate Camera { get; private set; }

        public void Clear()
        {
            _markers.Clear();
        }

        public void AddMarker(MarkerOptions options)
        {
            _markers.Add(options);
        }

        public void MoveCamera(CameraUpdate update)
        {
            Camera = update;
        }
    }
}
