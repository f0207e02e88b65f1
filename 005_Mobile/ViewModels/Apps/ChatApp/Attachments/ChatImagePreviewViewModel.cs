namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>
    /// The picture of an image attachment, or null for other files.
    /// </summary>
    public sealed class ChatImagePreviewViewModel
    {
        public ChatImagePreviewViewModel(byte[] imagePreview)
        {
            ImagePreview = imagePreview;
        }

        public byte[] ImagePreview { get; }
    }
}
