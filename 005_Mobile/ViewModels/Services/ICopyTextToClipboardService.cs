namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Puts a text on the clipboard (e-mail addresses tapped in dialogs, links).
    /// </summary>
    public interface ICopyTextToClipboardService
    {
        void CopyToClipboard(string text);
    }
}
