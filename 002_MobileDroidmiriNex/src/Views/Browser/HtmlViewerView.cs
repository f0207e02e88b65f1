/*
 * Shows an HTML string from the view model in the shared in-app browser layout, instead of loading
 * a URL.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Browser.HtmlViewer;

namespace Mobile.Droid.miriNex.Views.Browser
{
    public class HtmlViewerView : InnerBrowserViewBase<HtmlViewerViewModel>
    {
        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<HtmlViewerViewModel>, HtmlViewerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Installs a new CommonWebViewClient that has no history handler attached here,
            // replacing the WebView's current client.
            WebView.SetWebViewClient(new CommonWebViewClient());
            bindingSet.BindHtmlContent(WebView, model => model.Html);
        }
    }
}
