// Stand-in for android.webkit.WebSettings.
namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public bool AppCacheEnabled { get; private set; }

        /// <summary>
        /// Only stores the flag, which Android gives no getter for.
        /// </summary>
        public void SetAppCacheEnabled(bool flag) => AppCacheEnabled = flag;
    }
}
