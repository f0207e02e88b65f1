/*
 * Declares the section-facing part of document upload: title, description, an info command on the
 * title, an error flag and the form.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadViewModel
    {
        bool HasErrors { get; }

        IKycProfileDocumentUploadFormViewModel UploadFormViewModel { get; }

        string Title { get; }

        IMobileCommand TitleInfoCommand { get; }

        string Description { get; }
    }
}
