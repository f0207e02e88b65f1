/*
 * Declares one listed document: its name and upload state.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileSingleDocumentViewModel
    {
        string Name { get; }

        KycProfileDocumentState State { get; }
    }
}
