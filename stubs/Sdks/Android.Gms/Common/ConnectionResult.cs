// Stand-in for Play services' ConnectionResult codes.
namespace Android.Gms.Common
{
    public sealed class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;

        private ConnectionResult()
        {
        }
    }
}
