// Stand-in for android.webkit.SafeBrowsingResponse.
namespace Android.Webkit
{
    public class SafeBrowsingResponse : Java.Lang.Object
    {
        public bool ShownInterstitial { get; private set; }

        /// <summary>
        /// Ignores allowReporting and only records the call, while Android shows its warning page.
        /// </summary>
        public void ShowInterstitial(bool allowReporting) => ShownInterstitial = true;
    }
}
