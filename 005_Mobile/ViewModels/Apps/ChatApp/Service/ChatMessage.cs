/*
 * Immutable record of one chat message. ChatService builds one for each message the server
 * returns, and every value is set once in the constructor.
 */
using System;
using Common.Domain.Chat;

namespace Mobile.ViewModels.Apps.ChatApp.Service
{
    /// <summary>
    /// One message of the chat between the trader and the broker.
    /// </summary>
    public sealed class ChatMessage
    {
        /// <summary>
        /// Broker name, text and attachment may be null, because ChatService passes null when the
        /// server sends no such field.
        /// </summary>
        public ChatMessage(ChatMessageSender sender, string brokerName, string text, DateTime createTimestamp, ChatAttachment attachment)
        {
            Sender = sender;
            BrokerName = brokerName;
            Text = text;
            CreateTimestamp = createTimestamp;
            Attachment = attachment;
        }

        public ChatMessageSender Sender { get; }

        public string BrokerName { get; }

        public string Text { get; }

        public DateTime CreateTimestamp { get; }

        public ChatAttachment Attachment { get; }
    }
}
