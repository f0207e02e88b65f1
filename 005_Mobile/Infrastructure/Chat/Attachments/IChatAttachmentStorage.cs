namespace Mobile.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// Where the chat keeps the attachments it downloaded.
    /// </summary>
    public interface IChatAttachmentStorage
    {
    }
}
