// Stand-in for android.text.style.URLSpan: clicking opens its URL with a VIEW intent.
using Android.Content;
using Android.Views;

namespace Android.Text.Style
{
    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }

        public override void OnClick(View widget) => widget.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }
}
