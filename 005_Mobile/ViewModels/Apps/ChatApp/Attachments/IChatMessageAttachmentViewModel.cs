/*
 * Declares what a chat attachment row binds to: name, size text, optional progress, image preview,
 * status and the command that opens the file. It also reports property changes.
 */
using System.ComponentModel;
using Common.Domain.Chat.Attachments;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatMessageAttachmentViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        string Info { get; }

        int? ProgressInPercent { get; }

        ChatImagePreviewViewModel ImagePreviewViewModel { get; }

        ValueViewModel<AttachmentStatus?> Status { get; }

        IMobileCommand AttachmentCommand { get; }
    }
}
