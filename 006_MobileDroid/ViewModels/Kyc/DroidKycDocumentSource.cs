/*
 * Wraps the cross-platform media plugin. Taking a photo and picking one both end in ReadAsync,
 * which awaits the plugin's file, reads all of its bytes and disposes the file once the result is
 * built.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace Mobile.Droid.ViewModels.Kyc
{
    /// <summary>
    /// A proof-of-identity document photographed with the camera or picked from the gallery; null when none was chosen.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IKycDocumentSource))]
    public sealed class DroidKycDocumentSource : IKycDocumentSource
    {
        public Task<KycDocumentFile> TakePhotoAsync()
        {
            // The file name is stamped with the UTC time in year-month-day_hour-minute-second
            // form.
            return ReadAsync(CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Name = $"kyc_{DateTime.UtcNow:yyyyMMdd_HHmmss}.jpg" }));
        }

        public Task<KycDocumentFile> PickPhotoAsync()
        {
            return ReadAsync(CrossMedia.Current.PickPhotoAsync());
        }

        private static async Task<KycDocumentFile> ReadAsync(Task<MediaFile> picking)
        {
            using (MediaFile file = await picking)
            {
                // A null file gives a null result. Otherwise the name is the file name without its
                // directory, and the bytes are read before the using block disposes the file.
                return file == null ? null : new KycDocumentFile(Path.GetFileName(file.Path), await File.ReadAllBytesAsync(file.Path));
            }
        }
    }
}
