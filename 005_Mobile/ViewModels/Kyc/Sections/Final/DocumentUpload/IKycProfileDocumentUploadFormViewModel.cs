using System.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadFormViewModel
    {
        IMobileCommand TakeDocumentCommand { get; }

        IMobileCommand PickDocumentCommand { get; }

        IEnumerable Documents { get; }
    }
}
