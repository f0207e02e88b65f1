/*
 * Multiplexes JSON requests over one TCP connection that opens lazily. SendAsync gives each
 * request a new id and parks a completion source for it in _pending. It then writes the line under
 * _writeLock, connecting first when needed. A background ReadAsync loop, started with the
 * connection, matches each answer line by id and completes the waiting caller. Close drops the
 * client, fails every pending request with a connection error and raises Closed, after which the
 * next SendAsync reconnects.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;

namespace Common.Connection
{
    /// <summary>
    /// One TCP connection to the server, opened on the first request: each request is a line
    /// <c>{"id","type","payload"}</c>, answered by a line with the same id and a payload or an error.
    /// </summary>
    [Export(typeof(ServerConnection))]
    public class ServerConnection : IDisposable
    {
        /// <summary>
        /// Budget for one whole request: waiting for the write lock, connecting, writing and
        /// awaiting the answer.
        /// </summary>
        private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(15);

        private readonly string _host;
        private readonly int _port;
        /// <summary>
        /// Serialises connecting and writing, so that only one connection is opened and lines from
        /// concurrent requests never interleave.
        /// </summary>
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Requests awaiting an answer, keyed by id; an entry leaves when it is answered, when the
        /// request times out or fails, or when the connection closes.
        /// </summary>
        private readonly ConcurrentDictionary<long, TaskCompletionSource<RequestResult<JsonElement>>> _pending =
            new ConcurrentDictionary<long, TaskCompletionSource<RequestResult<JsonElement>>>();
        /// <summary>
        /// Null while not connected; Close swaps it out atomically, so only one caller tears a
        /// connection down.
        /// </summary>
        private TcpClient _client;
        private StreamWriter _writer;
        private long _lastId;

        public ServerConnection()
            : this(ServerSettings.Host, ServerSettings.Port)
        {
        }

        public ServerConnection(string host, int port)
        {
            _host = host;
            _port = port;
        }

        /// <summary>Raised when an open connection is lost or closed.</summary>
        public event Action Closed;

        public async Task<RequestResult<JsonElement>> SendAsync(string type, object payload, CancellationToken cancellationToken)
        {
            // The counter belongs to this instance, so ids start at 1 and never repeat, even under
            // concurrent calls.
            long id = Interlocked.Increment(ref _lastId);
            // Asynchronous continuations keep the caller's code off the read loop's thread when an
            // answer completes the task.
            var response = new TaskCompletionSource<RequestResult<JsonElement>>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Registered before the line is written, so an answer that arrives at once still finds
            // its waiter.
            _pending[id] = response;
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            // The linked token fires on the caller's cancellation or after 15 seconds, whichever
            // comes first.
            timeout.CancelAfter(RequestTimeout);
            try
            {
                // A null payload is sent as an empty object, e.g.
                // {"id":3,"type":"GetAccounts","payload":{}}.
                string line = JsonSerializer.Serialize(new { id, type, payload = payload ?? new object() });
                await _writeLock.WaitAsync(timeout.Token).ConfigureAwait(false);
                try
                {
                    await EnsureConnectedAsync(timeout.Token).ConfigureAwait(false);
                    await _writer.WriteLineAsync(line.AsMemory(), timeout.Token).ConfigureAwait(false);
                    await _writer.FlushAsync(timeout.Token).ConfigureAwait(false);
                }
                finally
                {
                    _writeLock.Release();
                }

                // When the linked token fires, the waiting task is cancelled and surfaces here as
                // an OperationCanceledException.
                using (timeout.Token.Register(() => response.TrySetCanceled()))
                {
                    return await response.Task.ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
            {
                // The filter tells the two causes apart. If the caller's own token is not
                // cancelled, the 15 second limit fired, so a Timeout error is returned; a caller's
                // cancellation is rethrown.
                return new RequestResult<JsonElement>(new Error("Timeout", "The server did not answer in time"));
            }
            catch (Exception exception) when (exception is IOException || exception is SocketException || exception is ObjectDisposedException)
            {
                // A broken or disposed stream ends the connection for every request, and the next
                // request reconnects.
                Close();
                return new RequestResult<JsonElement>(new ConnectionError(exception.Message));
            }
            finally
            {
                // Runs on every path, so a timed-out or failed id can never be completed later;
                // the read loop ignores a late answer for it.
                _pending.TryRemove(id, out _);
            }
        }

        public void Close()
        {
            // Exchange lets exactly one caller take the client. Later or concurrent calls see null
            // and return without raising Closed again, and Close before any connection does
            // nothing.
            TcpClient client = Interlocked.Exchange(ref _client, null);
            if (client == null)
            {
                return;
            }

            client.Dispose();
            // Waiting requests get a connection error result rather than a cancellation, so their
            // SendAsync returns that result normally.
            foreach (long id in _pending.Keys)
            {
                if (_pending.TryRemove(id, out var response))
                {
                    response.TrySetResult(new RequestResult<JsonElement>(new ConnectionError("The connection to the server was closed")));
                }
            }

            Closed?.Invoke();
        }

        public void Dispose()
        {
            Close();
        }

        private async Task EnsureConnectedAsync(CancellationToken cancellationToken)
        {
            // Only called under _writeLock, so this check and the assignment below cannot race
            // with another sender.
            if (_client != null)
            {
                return;
            }

            var client = new TcpClient();
            try
            {
                // A failed or cancelled connect disposes the half-made client and rethrows,
                // leaving _client null so the next request tries again.
                await client.ConnectAsync(_host, _port, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                client.Dispose();
                throw;
            }

            NetworkStream stream = client.GetStream();
            // UTF-8 without a byte order mark and with a bare \n ending, so each request is
            // exactly one line of JSON.
            _writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n" };
            // Set only after the writer exists, so a sender that finds _client set also has a
            // writer.
            _client = client;
            // The loop is not awaited. It gets this client so that later it can tell whether it
            // still owns the current connection.
            _ = ReadAsync(client, new StreamReader(stream, Encoding.UTF8));
        }

        private async Task ReadAsync(TcpClient client, StreamReader reader)
        {
            try
            {
                string line;
                while ((line = await reader.ReadLineAsync().ConfigureAwait(false)) != null)
                {
                    using JsonDocument document = JsonDocument.Parse(line);
                    JsonElement root = document.RootElement;
                    // Lines without a numeric id, or whose id is no longer pending, are dropped.
                    if (root.TryGetProperty("id", out JsonElement id) && id.ValueKind == JsonValueKind.Number
                        && _pending.TryRemove(id.GetInt64(), out var response))
                    {
                        response.TrySetResult(ToResult(root));
                    }
                }
            }
            catch (Exception exception) when (exception is IOException || exception is ObjectDisposedException || exception is JsonException)
            {
            }

            // The loop ends at end of stream or on a read or parse failure. It closes only if its
            // client is still current, so a loop left over from a replaced connection never closes
            // the new one.
            if (_client == client)
            {
                Close();
            }
        }

        private static RequestResult<JsonElement> ToResult(JsonElement root)
        {
            // An error object wins over any payload; a missing or non-string code or description
            // becomes null.
            if (root.TryGetProperty("error", out JsonElement error) && error.ValueKind == JsonValueKind.Object)
            {
                return new RequestResult<JsonElement>(new Error(ReadString(error, "code"), ReadString(error, "description")));
            }

            // Cloned because the element would otherwise die with the JsonDocument disposed after
            // each line; a missing payload gives a default element of kind Undefined.
            return new RequestResult<JsonElement>(root.TryGetProperty("payload", out JsonElement payload) ? payload.Clone() : default);
        }

        private static string ReadString(JsonElement element, string name)
        {
            return element.TryGetProperty(name, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }
    }
}
