/*
 * Declares what the chat screen binds to: the message list and scroll target, loading status, the
 * draft text and its sending state, the attach or send choice, the commands to pick, send or
 * discard a file, and the draft's attachment preview.
 */
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatAppViewModel : INavigatableViewModel
    {
        IUIThreadCollection<IChatMessageViewModel> Messages { get; }

        int? IndexToScroll { get; }

        LoadingStatusViewModel LoadingStatusViewModel { get; }

        /// <summary>
        /// The view writes this value, so the interface exposes a setter.
        /// </summary>
        int LastShownItemIndex { get; set; }

        string DraftMessage { get; set; }

        bool IsSendingMessage { get; }

        bool IsAttachFileVisible { get; }

        IMobileCommand SendMessageCommand { get; }

        IMobileCommand ShowAttachmentSourcePickerCommand { get; }

        IChatMessageAttachmentViewModel AttachmentViewModel { get; }

        IMobileCommand DiscardAttachmentCommand { get; }
    }
}
