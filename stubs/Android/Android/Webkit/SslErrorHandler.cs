// Stand-in for android.webkit.SslErrorHandler.
namespace Android.Webkit
{
    /// <summary>
    /// Offers only Cancel, recorded in Cancelled; Android's handler also offers Proceed.
    /// </summary>
    public class SslErrorHandler : Java.Lang.Object
    {
        public bool Cancelled { get; private set; }

        public void Cancel() => Cancelled = true;
    }
}
