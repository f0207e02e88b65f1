/*
 * Adds nothing to ChatMessageViewModelBase: it hands the message and preview service to the base
 * and exposes the result as ITraderChatMessageViewModel.
 */
using Common.Domain.Chat.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Service;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public sealed class TraderChatMessageViewModel : ChatMessageViewModelBase, ITraderChatMessageViewModel
    {
        public TraderChatMessageViewModel(ChatMessage message, IAttachmentPreviewService previewService)
            : base(message, previewService)
        {
        }
    }
}
