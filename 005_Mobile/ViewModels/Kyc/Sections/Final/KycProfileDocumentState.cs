/*
 * Lists the upload states a listed document can show.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public enum KycProfileDocumentState
    {
        Uploading,
        Completed,
        Error
    }
}
