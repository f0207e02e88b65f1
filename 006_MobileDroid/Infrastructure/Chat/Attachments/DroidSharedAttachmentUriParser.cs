/*
 * Android class for ISharedAttachmentUriParser with no members of its own.
 */
using Mobile.Infrastructure.Chat.Attachments;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
    public class DroidSharedAttachmentUriParser : ISharedAttachmentUriParser
    {
    }
}
