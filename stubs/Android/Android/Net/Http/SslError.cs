// Stand-in for android.net.http.SslError.
namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
        public SslError(SslErrorType error, string url)
        {
            PrimaryError = error;
            Url = url;
        }

        public SslErrorType PrimaryError { get; }

        public string Url { get; }
    }
}
