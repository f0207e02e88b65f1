using Mobile.Infrastructure.Chat.Attachments;

namespace Mobile.Droid.Infrastructure.Chat
{
    /// <summary>
    /// Keeps attachments in the system's Downloads collection (Android 10 and later).
    /// </summary>
    public class MediaStoreDroidChatAttachmentStorage : IChatAttachmentStorage
    {
    }
}
