namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Where a chat attachment is in its download.
    /// </summary>
    public enum AttachmentStatus
    {
        None,
        Initial,
        Downloading,
        Downloaded,
        FailedToDownload
    }
}
