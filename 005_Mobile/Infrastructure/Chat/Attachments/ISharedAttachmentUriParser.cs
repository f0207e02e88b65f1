namespace Mobile.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// Reads the files another app shared with this one.
    /// </summary>
    public interface ISharedAttachmentUriParser
    {
    }
}
