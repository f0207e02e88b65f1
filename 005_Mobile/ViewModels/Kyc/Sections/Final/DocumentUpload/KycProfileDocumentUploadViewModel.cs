using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Kyc.Properties;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// The proof of identity: pictures taken or picked on the device; at least one is required.
    /// </summary>
    public class KycProfileDocumentUploadViewModel : ViewModelBase, IKycProfileDocumentUploadViewModel, IKycProfileDocumentUploadFormViewModel,
                                                     IKycProfilePropertyViewModel
    {
        private readonly ObservableCollection<KycProfileSingleDocumentViewModel> _documents = new ObservableCollection<KycProfileSingleDocumentViewModel>();
        private bool _hasErrors;

        public KycProfileDocumentUploadViewModel(IKycDocumentSource documentSource)
        {
            TakeDocumentCommand = new AsyncCommand(() => AddAsync(documentSource.TakePhotoAsync), () => documentSource != null);
            PickDocumentCommand = new AsyncCommand(() => AddAsync(documentSource.PickPhotoAsync), () => documentSource != null);
            TitleInfoCommand = new MobileCommand(null);
        }

        public string Title => "Proof of identity";

        public string Description => "A passport, an identity card or a driving licence, with your photo, name and date of birth readable.";

        public bool HasErrors
        {
            get => _hasErrors;
            private set => SetProperty(ref _hasErrors, value);
        }

        public IKycProfileDocumentUploadFormViewModel UploadFormViewModel => this;

        public IMobileCommand TitleInfoCommand { get; }

        public IMobileCommand TakeDocumentCommand { get; }

        public IMobileCommand PickDocumentCommand { get; }

        public IEnumerable Documents => _documents;

        public bool Validate()
        {
            HasErrors = _documents.Count == 0;
            return !HasErrors;
        }

        private async Task AddAsync(Func<Task<KycDocumentFile>> readDocument)
        {
            KycDocumentFile file;
            try
            {
                file = await readDocument();
            }
            catch (Exception exception)
            {
                _documents.Add(new KycProfileSingleDocumentViewModel(exception.Message, KycProfileDocumentState.Error));
                return;
            }

            if (file != null)
            {
                bool isReadable = file.Content != null && file.Content.Length > 0;
                _documents.Add(new KycProfileSingleDocumentViewModel(file.Name, isReadable ? KycProfileDocumentState.Completed : KycProfileDocumentState.Error));
                HasErrors = false;
            }
        }
    }
}
