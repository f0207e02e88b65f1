using System.Threading.Tasks;

namespace Common.Domain.Chat.Attachments
{
    public interface ICompressImageService
    {
        /// <summary>
        /// The image resized and saved as JPEG with the options' quality.
        /// </summary>
        Task<byte[]> CompressAsync(byte[] content, CompressImageOptions compressOptions);
    }
}
