// Stand-in for the broker's trading server: each user's chat with the broker's support, in memory; the support's
// answers are typed at the server's console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class BrokerChat
    {
        private const int MaxTextLength = 4000;
        private const int MaxAttachmentBytes = 5 * 1024 * 1024;

        private readonly Dictionary<long, List<JsonObject>> _chats = new Dictionary<long, List<JsonObject>>();

        public JsonObject GetMessages(long userId)
        {
            lock (_chats)
            {
                var messages = new JsonArray();
                foreach (JsonObject message in ChatOf(userId))
                {
                    messages.Add(message.DeepClone());
                }

                return new JsonObject { ["messages"] = messages };
            }
        }

        public void Send(long userId, string text, JsonObject attachment)
        {
            text = text?.Trim();
            if (string.IsNullOrEmpty(text) && attachment == null)
            {
                throw new RequestFailedException("EmptyMessage", "Write a message or attach a file");
            }

            if (text?.Length > MaxTextLength)
            {
                throw new RequestFailedException("MessageTooLong", "The message is too long");
            }

            var message = new JsonObject { ["sender"] = "Trader", ["text"] = text, ["createTimestamp"] = DateTime.UtcNow };
            if (attachment != null)
            {
                message["attachment"] = CheckedAttachment(attachment);
            }

            lock (_chats)
            {
                ChatOf(userId).Add(message);
            }
        }

        /// <summary>The broker's support answers the user with the text typed at the server's console.</summary>
        public void Reply(long userId, string text)
        {
            var message = new JsonObject { ["sender"] = "Broker", ["brokerName"] = "Elronex", ["text"] = text.Trim(), ["createTimestamp"] = DateTime.UtcNow };
            lock (_chats)
            {
                ChatOf(userId).Add(message);
            }
        }

        private static JsonObject CheckedAttachment(JsonObject attachment)
        {
            string name = Path.GetFileName((string)attachment["name"] ?? string.Empty);
            string content = (string)attachment["content"] ?? string.Empty;
            if (name.Length == 0 || content.Length == 0)
            {
                throw new RequestFailedException("InvalidAttachment", "The attached file has no name or no content");
            }

            if (content.Length / 4 * 3 > MaxAttachmentBytes)
            {
                throw new RequestFailedException("AttachmentTooLarge", "The attached file is larger than 5 MB");
            }

            if (!Convert.TryFromBase64String(content, new byte[content.Length / 4 * 3], out _))
            {
                throw new RequestFailedException("InvalidAttachment", "The attached file's content is not base64");
            }

            return new JsonObject { ["name"] = name, ["content"] = content };
        }

        private List<JsonObject> ChatOf(long userId)
        {
            if (!_chats.TryGetValue(userId, out List<JsonObject> chat))
            {
                chat = new List<JsonObject>();
                _chats[userId] = chat;
            }

            return chat;
        }
    }
}
