using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// The system's Downloads collection (Android 10 and later), addressed by content URIs.
    /// </summary>
    public interface IMediaStoreDownloadsCollectionService
    {
        Task<string> AddFile(string fileName, byte[] bytes);

        bool IsUriAvailable(string uri);

        Task<byte[]> GetContent(string uri);
    }
}
