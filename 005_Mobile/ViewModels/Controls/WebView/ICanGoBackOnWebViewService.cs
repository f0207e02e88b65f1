namespace Mobile.ViewModels.Controls.WebView
{
    /// <summary>
    /// Whether the web view on screen has a page to go back to, so Back goes there instead of closing the screen.
    /// </summary>
    public interface ICanGoBackOnWebViewService
    {
        bool CanGoBack { get; set; }
    }
}
