using System.Threading.Tasks;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// The camera and the gallery of the device; null results when the user cancels.
    /// </summary>
    public interface IKycDocumentSource
    {
        Task<KycDocumentFile> TakePhotoAsync();

        Task<KycDocumentFile> PickPhotoAsync();
    }
}
