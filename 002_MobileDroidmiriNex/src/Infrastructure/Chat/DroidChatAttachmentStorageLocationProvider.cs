/*
 * Looks up the public Downloads directory once, when constructed, and exposes its absolute path;
 * the path is null if that lookup returns null.
 */
using Android.OS;
using Common.Domain.Chat.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidChatAttachmentStorageLocationProvider : IChatAttachmentStorageLocationProvider
    {
        public DroidChatAttachmentStorageLocationProvider()
        {
            Location = Environment.GetExternalStoragePublicDirectory(Environment.DirectoryDownloads)?.AbsolutePath;
        }

        public string Location { get; }
    }
}
