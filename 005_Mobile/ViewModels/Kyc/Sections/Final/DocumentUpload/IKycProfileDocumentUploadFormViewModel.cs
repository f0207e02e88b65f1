/*
 * Declares the form part of document upload: commands to take or pick a document and the list of
 * documents, with change notification.
 */
using System.Collections;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadFormViewModel : INotifyPropertyChanged
    {
        IMobileCommand TakeDocumentCommand { get; }

        IMobileCommand PickDocumentCommand { get; }

        IEnumerable Documents { get; }
    }
}
