/*
 * Both commands call AddAsync with the source's take- or pick-photo method. AddAsync reads a file,
 * hands it to the upload delegate when there is one, and appends the outcome as an entry with a
 * name and state. Validate fails only while the list is empty. One object serves as both the
 * section view model and its form.
 */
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
        /// <summary>
        /// May be null; then any file with content counts as completed without being sent.
        /// </summary>
        private readonly Func<KycDocumentFile, Task<bool>> _upload;
        private bool _hasErrors;

        /// <param name="upload">Sends a readable document; false when it was not taken.</param>
        public KycProfileDocumentUploadViewModel(IKycDocumentSource documentSource, Func<KycDocumentFile, Task<bool>> upload = null)
        {
            _upload = upload;
            // The can-execute check keeps both commands off when there is no source, since the
            // lambda would dereference it.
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

        /// <summary>
        /// Entries of any state count, so one Error entry also passes.
        /// </summary>
        public bool Validate()
        {
            HasErrors = _documents.Count == 0;
            return !HasErrors;
        }

        /// <summary>Lists a document sent before.</summary>
        public void AddUploaded(string name)
        {
            _documents.Add(new KycProfileSingleDocumentViewModel(name, KycProfileDocumentState.Completed));
            HasErrors = false;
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
                // A failed read still adds an entry, named by the exception message, but leaves
                // HasErrors unchanged.
                _documents.Add(new KycProfileSingleDocumentViewModel(exception.Message, KycProfileDocumentState.Error));
                return;
            }

            if (file != null)
            {
                // The checks short-circuit: empty or missing content is an Error without calling
                // _upload; otherwise a false from _upload is an Error. For example, 0 bytes gives
                // Error with no upload, and 1200 bytes with upload returning true gives Completed.
                bool isReadable = file.Content != null && file.Content.Length > 0 && (_upload == null || await _upload(file));
                _documents.Add(new KycProfileSingleDocumentViewModel(file.Name, isReadable ? KycProfileDocumentState.Completed : KycProfileDocumentState.Error));
                HasErrors = false;
            }
        }
    }
}
