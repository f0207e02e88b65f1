// Stand-in for android.webkit.ClientCertRequest.
namespace Android.Webkit
{
    /// <summary>
    /// Host and port are settable here, and the only answer is Cancel; Android's request also
    /// offers Proceed and Ignore.
    /// </summary>
    public class ClientCertRequest : Java.Lang.Object
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public bool Cancelled { get; private set; }

        public void Cancel() => Cancelled = true;
    }
}
