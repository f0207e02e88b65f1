namespace Mobile.ViewModels.Services.Browser
{
    public interface IBrowserService
    {
        /// <summary>Opens the page in the app's own browser screen.</summary>
        void OpenInnerBrowser(string url);

        /// <summary>Opens the page in another app (the user's browser).</summary>
        void OpenExternalBrowser(string url);

        /// <summary>Opens the page in the platform's preferred in-app browser (custom tabs).</summary>
        void OpenSystemPreferredBrowser(string url);
    }
}
