// Stand-in for android.webkit.RenderProcessGoneDetail.
namespace Android.Webkit
{
    public class RenderProcessGoneDetail : Java.Lang.Object
    {
        /// <summary>
        /// Settable here; on Android it can only be read.
        /// </summary>
        public bool DidCrash { get; set; }
    }
}
