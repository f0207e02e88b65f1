// Stand-in for Play services' Status (Statuses in the Xamarin binding): a status code.
namespace Android.Gms.Common.Apis
{
    public sealed class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }
}
