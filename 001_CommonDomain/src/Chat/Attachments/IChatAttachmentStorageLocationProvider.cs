namespace Common.Domain.Chat.Attachments
{
    public interface IChatAttachmentStorageLocationProvider
    {
        /// <summary>
        /// Folder chat attachments are saved in.
        /// </summary>
        string Location { get; }
    }
}
