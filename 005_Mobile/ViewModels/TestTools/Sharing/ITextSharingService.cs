namespace Mobile.ViewModels.TestTools.Sharing
{
    /// <summary>
    /// Offers a test tool's report to the apps that take text.
    /// </summary>
    public interface ITextSharingService
    {
        void Share(string subject, string text);
    }
}
