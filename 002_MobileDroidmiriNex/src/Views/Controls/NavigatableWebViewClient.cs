/*
 * A WebViewClient subclass with an empty constructor that adds no behaviour of its own.
 */
using Android.Webkit;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class NavigatableWebViewClient : WebViewClient
    {
        public NavigatableWebViewClient()
        {
        }
    }
}
