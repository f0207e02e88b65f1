using Common.Domain.Chat.Attachments;
using Mobile.Infrastructure.Chat.Attachments;

namespace Mobile.Droid.Infrastructure.Chat
{
    /// <summary>
    /// Keeps attachments as files in the app's attachment folder (before Android 10).
    /// </summary>
    public class ChatAttachmentStorage : IChatAttachmentStorage
    {
        public ChatAttachmentStorage(IChatAttachmentStorageLocationProvider locationProvider)
        {
            Location = locationProvider.Location;
        }

        public string Location { get; }
    }
}
