namespace Mobile.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// Where the chat keeps the attachments it downloaded.
    /// </summary>
    public interface IChatAttachmentStorage
    {
        /// <summary>The folder that keeps the attachments as files.</summary>
        string Location { get; }
    }
}
