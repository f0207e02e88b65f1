/*
 * Holds the set of broker names the server reports as suspended. On each Ready of the connection,
 * and during construction if the connection is already ready, it requests the broker list,
 * replaces the set with the suspended names and raises Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Broker
{
    /// <summary>
    /// The brokers the server marks suspended, read each time the user signs in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IBrokerIsSuspendedProvider))]
    public sealed class BrokerIsSuspendedProvider : IBrokerIsSuspendedProvider
    {
        private readonly CopyTradingConnection _connection;
        /// <summary>
        /// Case-insensitive, and replaced whole on each successful load rather than edited in
        /// place.
        /// </summary>
        private HashSet<string> _suspended = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public BrokerIsSuspendedProvider(CopyTradingConnection connection)
        {
            _connection = connection;
            _connection.Ready += () => _ = LoadAsync();
            if (_connection.IsReady)
            {
                _ = LoadAsync();
            }
        }

        public event Action Changed;

        public bool IsSuspended(string immutableSimplifiedBrokerName)
        {
            // A null name is never suspended, and until the first load succeeds every name reads
            // as not suspended.
            return immutableSimplifiedBrokerName != null && _suspended.Contains(immutableSimplifiedBrokerName);
        }

        private async Task LoadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetBrokers", null, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                // On failure the previous set is kept and Changed is not raised.
                return;
            }

            // A new set is built first and then assigned, so a reader sees either the old set or
            // the complete new one, never a partly filled set.
            _suspended = new HashSet<string>(result.Response.GetProperty("brokers").EnumerateArray()
                .Where(b => b.GetProperty("isSuspended").GetBoolean())
                .Select(b => b.GetProperty("name").GetString()), StringComparer.OrdinalIgnoreCase);
            Changed?.Invoke();
        }
    }
}
