/*
 * Holds a document's name and state, both fixed at construction, so a changed state needs a new
 * entry.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public sealed class KycProfileSingleDocumentViewModel : IKycProfileSingleDocumentViewModel
    {
        public KycProfileSingleDocumentViewModel(string name, KycProfileDocumentState state)
        {
            Name = name;
            State = state;
        }

        public string Name { get; }

        public KycProfileDocumentState State { get; }
    }
}
