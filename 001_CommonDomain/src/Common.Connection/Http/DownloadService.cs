/*
 * Downloads a URL's body as bytes and returns null instead of throwing for a non-absolute URL, a
 * non-success status or an HttpRequestException.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Connection.Http
{
    [Export(InstanceKind.SingleInstance, typeof(IDownloadService))]
    public class DownloadService : IDownloadService
    {
        /// <summary>
        /// One client serves every call, as HttpClient is meant to be reused, and each request is
        /// limited to 30 seconds.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public async Task<byte[]> DownloadAsByteArrayAsync(string url, IPublicCancellationToken cancellationToken)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return null;
            try
            {
                // The public token is mapped to its system token, and the response is disposed
                // once its body has been read.
                using (HttpResponseMessage response = await _httpClient.GetAsync(uri, cancellationToken.SystemThreadingToken).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                        return null;
                    return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                }
            }
            catch (HttpRequestException)
            {
                return null;
            }
        }
    }
}
