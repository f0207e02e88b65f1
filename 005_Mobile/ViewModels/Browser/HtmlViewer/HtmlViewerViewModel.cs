using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Browser.HtmlViewer
{
    /// <summary>
    /// Shows a piece of HTML (a broker's message, a news text) in the app's browser.
    /// </summary>
    public sealed class HtmlViewerViewModel : ViewModelBase, INavigatableViewModel
    {
        public HtmlViewerViewModel(string html)
        {
            Html = html;
        }

        public string AnalyticScreenId => "HtmlViewer";

        public string Html { get; }
    }
}
