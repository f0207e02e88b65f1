/*
 * Provides the parts every chat message row shares: the message, its time converted to the user's
 * time, and an attachment view model when the message has a file. Create picks the broker or
 * trader row from the message's sender.
 */
using System;
using Common.Domain.Chat;
using Common.Domain.Chat.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Service;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.ChatApp
{
    /// <summary>
    /// A message row: its text, time and file.
    /// </summary>
    public abstract class ChatMessageViewModelBase : IChatMessageViewModel
    {
        protected ChatMessageViewModelBase(ChatMessage message, IAttachmentPreviewService previewService)
        {
            Message = message;
            // The attachment view model is built once per row, so the file's existence is checked
            // at row creation only.
            AttachmentViewModel = message.Attachment == null ? null : new ChatMessageAttachmentViewModel(message.Attachment, previewService);
        }

        public ChatMessage Message { get; }

        /// <summary>
        /// The conversion runs on every read and is never cached.
        /// </summary>
        public DateTime CreateTimestamp => Message.CreateTimestamp.ToUserTime();

        public IChatMessageAttachmentViewModel AttachmentViewModel { get; }

        public static IChatMessageViewModel Create(ChatMessage message, IAttachmentPreviewService previewService)
        {
            // Only Broker maps to a broker row. Every other sender value becomes a trader row.
            return message.Sender == ChatMessageSender.Broker
                ? new BrokerChatMessageViewModel(message, previewService)
                : new TraderChatMessageViewModel(message, previewService);
        }
    }
}
