using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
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
    /// a taken or picked picture becomes the draft's file and the sheet closes.
    /// </summary>
    public sealed class DroidChatAttachmentSourcePickerViewModel : ViewModelBase, IDroidChatAttachmentSourcePickerViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ChatDraftAttachment _draftAttachment;

        public DroidChatAttachmentSourcePickerViewModel(INavigationService navigationService, ChatDraftAttachment draftAttachment)
        {
            _navigationService = navigationService;
            _draftAttachment = draftAttachment;
            TakePhotoCommand = new AsyncCommand(() => AttachAsync(CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Name = $"chat_{DateTime.UtcNow:yyyyMMdd_HHmmss}.jpg" })));
            PickImageCommand = new AsyncCommand(() => AttachAsync(CrossMedia.Current.PickPhotoAsync()));
            PickFileCommand = new MobileCommand(OpenFileChooser);
            TouchedOutsideCommand = new MobileCommand(Close);
        }

        public string AnalyticScreenId => "ChatAttachmentSourcePicker";

        public IMobileCommand TakePhotoCommand { get; }

        public IMobileCommand PickImageCommand { get; }

        public IMobileCommand PickFileCommand { get; }

        public IMobileCommand TouchedOutsideCommand { get; }

        private async Task AttachAsync(Task<MediaFile> picking)
        {
            using (MediaFile file = await picking)
            {
                if (file != null)
                {
                    var info = new FileInfo(file.Path);
                    _draftAttachment.Attachment = new ChatAttachment(info.Name, info.Exists ? info.Length : 0, info.FullName);
                }
            }

            Close();
        }

        private void OpenFileChooser()
        {
            var intent = new Intent(Intent.ActionGetContent);
            intent.SetType("*/*");
            intent.AddCategory(Intent.CategoryOpenable);
            Intent chooser = Intent.CreateChooser(intent, null);
            chooser.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(chooser);
            Close();
        }

        private void Close()
        {
            _navigationService.Close(this);
        }
    }
}
