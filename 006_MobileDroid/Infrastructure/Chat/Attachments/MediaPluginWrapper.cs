/*
 * Android class for IPhotoPluginWrapper with no members of its own.
 */
using Mobile.Infrastructure.Services.Photo;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
    public class MediaPluginWrapper : IPhotoPluginWrapper
    {
    }
}
