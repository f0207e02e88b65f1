/*
 * The photo and image commands pass a started media plugin task to AttachAsync, while the file
 * command goes through the Android file chooser and the attachment reader. Either way the only
 * output is the Attachment set on the injected ChatDraftAttachment; nothing is returned to the
 * caller.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services.Files;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Service;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>
    /// Takes a photo, picks an image or opens the system's file chooser for the next chat message;
    /// a taken or picked picture, or the chosen file (kept in the attachments folder), becomes the
    /// draft's file and the sheet closes.
    /// </summary>
    public sealed class DroidChatAttachmentSourcePickerViewModel : ViewModelBase, IDroidChatAttachmentSourcePickerViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ChatDraftAttachment _draftAttachment;
        private readonly IDroidFileChooser _fileChooser;
        private readonly ISharedAttachmentReader _attachmentReader;
        private readonly IChatAttachmentStorage _storage;

        public DroidChatAttachmentSourcePickerViewModel(INavigationService navigationService, ChatDraftAttachment draftAttachment, IDroidFileChooser fileChooser,
                                                        ISharedAttachmentReader attachmentReader, IChatAttachmentStorage storage)
        {
            _navigationService = navigationService;
            _draftAttachment = draftAttachment;
            _fileChooser = fileChooser;
            _attachmentReader = attachmentReader;
            _storage = storage;
            // The photo file is named after the current UTC time to the second, in the form
            // chat_yyyyMMdd_HHmmss.jpg.
            TakePhotoCommand = new AsyncCommand(() => AttachAsync(CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Name = $"chat_{DateTime.UtcNow:yyyyMMdd_HHmmss}.jpg" })));
            PickImageCommand = new AsyncCommand(() => AttachAsync(CrossMedia.Current.PickPhotoAsync()));
            PickFileCommand = new AsyncCommand(ChooseFileAsync);
            TouchedOutsideCommand = new MobileCommand(Close);
        }

        public string AnalyticScreenId => "ChatAttachmentSourcePicker";

        public IMobileCommand TakePhotoCommand { get; }

        public IMobileCommand PickImageCommand { get; }

        public IMobileCommand PickFileCommand { get; }

        public IMobileCommand TouchedOutsideCommand { get; }

        /// <summary>
        /// The picking task is already running when it is passed in.
        /// </summary>
        private async Task AttachAsync(Task<MediaFile> picking)
        {
            using (MediaFile file = await picking)
            {
                // A null file leaves the draft's attachment as it was, but the sheet still closes
                // below.
                if (file != null)
                {
                    var info = new FileInfo(file.Path);
                    // Size is 0 when nothing exists at the returned path; the attachment keeps
                    // only the path, since the MediaFile itself is disposed after this block.
                    _draftAttachment.Attachment = new ChatAttachment(info.Name, info.Exists ? info.Length : 0, info.FullName);
                }
            }

            Close();
        }

        private async Task ChooseFileAsync()
        {
            // The sheet closes before the chooser opens, and the result is written afterwards to
            // the draft object, which this instance still holds.
            Close();
            string uri = await _fileChooser.ChooseFileAsync();
            // A null URI, or a URI the reader cannot turn into a file, ends the command with no
            // attachment.
            IFile file = uri == null ? null : _attachmentReader.GetFile(uri);
            if (file == null)
            {
                return;
            }

            Directory.CreateDirectory(_storage.Location);
            // The chosen file keeps its own name in the attachments folder, so WriteAllBytes
            // replaces an older file of the same name there.
            string path = Path.Combine(_storage.Location, file.Name);
            System.IO.File.WriteAllBytes(path, file.Content);
            _draftAttachment.Attachment = new ChatAttachment(file.Name, file.Content.Length, path);
        }

        private void Close()
        {
            _navigationService.Close(this);
        }
    }
}
