namespace Mobile.ViewModels.TestTools.Clipboard
{
    /// <summary>
    /// Holds the text the test tools copy.
    /// </summary>
    public interface IClipboardService
    {
        string Text { get; }

        void SetText(string text);
    }
}
