using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Connection.Http
{
    public interface IDownloadService
    {
        /// <summary>
        /// The body of the address; null when it cannot be downloaded.
        /// </summary>
        Task<byte[]> DownloadAsByteArrayAsync(string url, IPublicCancellationToken cancellationToken);
    }
}
