// Stand-in for android.webkit.HttpAuthHandler.
namespace Android.Webkit
{
    /// <summary>
    /// Offers only Cancel, recorded in Cancelled; Android's handler also offers Proceed.
    /// </summary>
    public class HttpAuthHandler : Java.Lang.Object
    {
        public bool Cancelled { get; private set; }

        public void Cancel() => Cancelled = true;
    }
}
