using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>
    /// The sheet that picks where the next message's file comes from.
    /// </summary>
    public interface IChatAttachmentSourcePickerViewModel : IDialogViewModel
    {
        IMobileCommand TakePhotoCommand { get; }

        IMobileCommand PickImageCommand { get; }

        IMobileCommand PickFileCommand { get; }

        IMobileCommand TouchedOutsideCommand { get; }
    }
}
