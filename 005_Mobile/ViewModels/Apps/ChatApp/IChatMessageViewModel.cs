/*
 * What a chat bubble shows: the message, its creation time and the view model of its attachment.
 */
using System;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Service;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatMessageViewModel
    {
        ChatMessage Message { get; }

        DateTime CreateTimestamp { get; }

        IChatMessageAttachmentViewModel AttachmentViewModel { get; }
    }
}
