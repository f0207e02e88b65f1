/*
 * Represents a chat message sent by the broker, adding the broker's name to the shared message
 * row.
 */
using Common.Domain.Chat.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Service;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public sealed class BrokerChatMessageViewModel : ChatMessageViewModelBase, IBrokerChatMessageViewModel
    {
        public BrokerChatMessageViewModel(ChatMessage message, IAttachmentPreviewService previewService)
            : base(message, previewService)
        {
        }

        /// <summary>
        /// This is read from the message on every access and is never stored.
        /// </summary>
        public string BrokerName => Message.BrokerName;
    }
}
