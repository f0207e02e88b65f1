// Stand-in for Google Maps' GoogleMapOptions.
namespace Android.Gms.Maps
{
    public sealed class GoogleMapOptions : Java.Lang.Object
    {
        public bool LiteMode { get; private set; }

        public GoogleMapOptions InvokeLiteMode(bool liteMode)
        {
            LiteMode = liteMode;
            return this;
        }
    }
}
