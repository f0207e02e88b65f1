using System.IO;
using Mobile.Infrastructure.Chat.Attachments;

namespace Mobile.Droid.Infrastructure.Chat
{
    /// <summary>
    /// Keeps attachments from Android 10 on, where the shared Downloads folder takes no plain files: in the
    /// app's own folder, from which they are sent and previewed.
    /// </summary>
    public class MediaStoreDroidChatAttachmentStorage : IChatAttachmentStorage
    {
        public string Location => Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, "ChatAttachments");
    }
}
