/*
 * Keeps a local copy of the signed-in user's chat that only grows: each read of the server's full
 * history appends just the entries beyond those already held. The timer thread, SendAsync and
 * readers of Messages all share that list, so every access to it takes a lock on it. Events are
 * raised afterwards, outside the lock. SendAsync reads right after a successful post, so the sent
 * message shows up without waiting for the next tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Chat;
using Common.Domain.Chat.Attachments;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Chat.Attachments;

namespace Mobile.ViewModels.Apps.ChatApp.Service
{
    /// <summary>
    /// The chat kept on the server: read when first asked for and every ten seconds after
    /// (GetChatMessages), sent with the file's content (SendChatMessage); received files are saved in
    /// the chat's storage folder. Changes are told on the UI thread. A sign-out forgets the messages.
    /// </summary>
    [Export(typeof(IChatService), InstanceKind.SingleInstance)]
    public sealed class ChatService : IChatService, IDisposable
    {
        private static readonly TimeSpan _pollPeriod = TimeSpan.FromSeconds(10);

        private readonly ServerConnection _connection;
        private readonly ICIdMainConnectionManager _connectionManager;
        private readonly IChatAttachmentStorage _storage;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Holds messages in server order. Its count is the number of server entries already taken,
        /// which ReadAsync uses to pick out new ones.
        /// </summary>
        private readonly List<ChatMessage> _messages = new List<ChatMessage>();
        private readonly Timer _timer;
        /// <summary>
        /// Stays true until the first read made while a user is signed in has finished, whether or
        /// not it succeeded; nothing sets it back to true.
        /// </summary>
        private bool _isLoading = true;

        public ChatService(ServerConnection connection, ICIdMainConnectionManager connectionManager, IChatAttachmentStorage storage, IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _connection = connection;
            _connectionManager = connectionManager;
            _storage = storage;
            _connectionManager.NotReady += OnNotReady;
            // A due time of zero starts the first read at once. Each tick discards the returned
            // task, so a tick does not wait for a read still in progress.
            _timer = new Timer(_ => _ = ReadAsync(), null, TimeSpan.Zero, _pollPeriod);
        }

        public event Action<ChatMessage> MessageAdded;

        public event Action IsLoadingChanged;

        public bool IsLoading => _isLoading;

        public IReadOnlyList<ChatMessage> Messages
        {
            get
            {
                lock (_messages)
                {
                    // Returns a copy taken under the lock, so callers can enumerate it while the
                    // timer adds messages.
                    return _messages.ToList();
                }
            }
        }

        public async Task<Error> SendAsync(string text, ChatAttachment attachment, IPublicCancellationToken cancellationToken)
        {
            object file = attachment == null
                ? null
                : new { name = attachment.Name, content = Convert.ToBase64String(File.ReadAllBytes(attachment.FilePath)) };
            RequestResult<JsonElement> result = await _connection.SendAsync("SendChatMessage",
                new { authToken = AuthToken, text, attachment = file }, cancellationToken.SystemThreadingToken);
            if (!result.Succeed)
            {
                return result.Error;
            }

            // Returns null on success, after the follow-up read has added the sent message and
            // raised MessageAdded for it; otherwise returns the server's error.
            await ReadAsync();
            return null;
        }

        public void Dispose()
        {
            _timer.Dispose();
            _connectionManager.NotReady -= OnNotReady;
        }

        private string AuthToken => _connectionManager.LoggedInUser?.AuthToken;

        /// <summary>After a sign-out the next user's chat is read from its start.</summary>
        private void OnNotReady()
        {
            // If NotReady fires while a user is still signed in, the list is kept and later reads
            // add only the messages after it.
            if (AuthToken == null)
            {
                lock (_messages)
                {
                    _messages.Clear();
                }
            }
        }

        private async Task ReadAsync()
        {
            if (AuthToken == null)
            {
                return;
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetChatMessages", new { authToken = AuthToken }, CancellationToken.None);
            if (result.Succeed)
            {
                JsonElement[] received = result.Response.GetProperty("messages").EnumerateArray().ToArray();
                List<ChatMessage> added;
                lock (_messages)
                {
                    // The server returns the whole history, so the first Count entries are
                    // skipped: holding 5 and receiving 7 adds entries 6 and 7. Counting, parsing
                    // and adding under one lock keeps overlapping reads from adding the same
                    // entries twice.
                    added = received.Skip(_messages.Count).Select(Read).ToList();
                    _messages.AddRange(added);
                }

                await _uiThreadDispatcher.ExecuteAsync(() => added.ForEach(m => MessageAdded?.Invoke(m)));
            }

            // Runs after a failed request too, so the loading state ends either way.
            if (_isLoading)
            {
                await _uiThreadDispatcher.ExecuteAsync(() =>
                {
                    _isLoading = false;
                    IsLoadingChanged?.Invoke();
                });
            }
        }

        private ChatMessage Read(JsonElement message)
        {
            // The sender must name a ChatMessageSender member and createTimestamp must be present.
            // brokerName and text may be missing, and an attachment that is absent or not a JSON
            // object, such as null, gives no attachment.
            return new ChatMessage(
                Enum.Parse<ChatMessageSender>(message.GetProperty("sender").GetString()),
                message.TryGetProperty("brokerName", out JsonElement broker) ? broker.GetString() : null,
                message.TryGetProperty("text", out JsonElement text) ? text.GetString() : null,
                message.GetProperty("createTimestamp").GetDateTime(),
                message.TryGetProperty("attachment", out JsonElement file) && file.ValueKind == JsonValueKind.Object ? Save(file) : null);
        }

        private ChatAttachment Save(JsonElement file)
        {
            // GetFileName drops any directory part of the server's name, so the file goes directly
            // into the storage folder, and a later attachment with the same name replaces it. This
            // runs inside the lock of ReadAsync, so the file is written before its message appears
            // in Messages.
            string name = Path.GetFileName(file.GetProperty("name").GetString());
            byte[] content = Convert.FromBase64String(file.GetProperty("content").GetString());
            Directory.CreateDirectory(_storage.Location);
            string path = Path.Combine(_storage.Location, name);
            File.WriteAllBytes(path, content);
            return new ChatAttachment(name, content.Length, path);
        }
    }
}
