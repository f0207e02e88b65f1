/*
 * Wraps each watchlist and watchlist-order call in a request over the copy-trading connection and
 * turns the JSON reply into a promise. Watchlists and their order use the same request types and
 * differ only in the kind field sent with them. Creating and updating both go through Keep, which
 * returns the id and version the server assigns. Reading goes through GetAll, and removal sends
 * only the object's id. Every request is sent without cancellation, and each promise is completed
 * from the request task's continuation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// The user's watchlists and their order in the identity service's cloud storage, which gives each its id and
    /// version.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICloudWatchlistService))]
    public sealed class CloudWatchlistService : ICloudWatchlistService
    {
        /// <summary>
        /// Sent as the kind field, so one set of server request types serves both watchlists and
        /// their order.
        /// </summary>
        private const string WatchlistKind = "watchlist";
        private const string OrderKind = "order";

        /// <summary>
        /// Web defaults give camelCase property names. These options are used only to turn outgoing
        /// values into JSON; replies are read with the connection's own options.
        /// </summary>
        private static readonly JsonSerializerOptions CamelCase = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        private readonly CopyTradingConnection _connection;

        public CloudWatchlistService(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public IPromise<ServerResult<IList<CIdCloudWatchlistOrder>>> GetAllWatchListsOrder(string immutableSimplifiedBrokerName)
        {
            return GetAll<CIdCloudWatchlistOrder>(OrderKind, immutableSimplifiedBrokerName);
        }

        public IPromise<ServerResult<IList<CIdCloudWatchlist>>> GetAllWatchLists(string immutableSimplifiedBrokerName)
        {
            return GetAll<CIdCloudWatchlist>(WatchlistKind, immutableSimplifiedBrokerName);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchList(CIdCloudWatchlist watchlist)
        {
            return Keep("CreateCloudWatchlist", WatchlistKind, watchlist);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder)
        {
            return Keep("CreateCloudWatchlist", OrderKind, watchlistOrder);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchList(CIdCloudWatchlist watchlist)
        {
            return Keep("UpdateCloudWatchlist", WatchlistKind, watchlist);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder)
        {
            return Keep("UpdateCloudWatchlist", OrderKind, watchlistOrder);
        }

        public IPromise<ServerResult> RemoveWatchListOrder(CIdCloudObject watchlistOrder)
        {
            return Remove(OrderKind, watchlistOrder);
        }

        public IPromise<ServerResult> RemoveWatchList(CIdCloudObject watchlist)
        {
            return Remove(WatchlistKind, watchlist);
        }

        private IPromise<ServerResult<IList<T>>> GetAll<T>(string kind, string brokerName)
        {
            var promise = new Promise<ServerResult<IList<T>>>();
            // On success the reply's items array is read as T[] and copied into a list. On failure
            // the result carries only the request's error. The promise completes from the
            // continuation, so callers see the result only after the request task ends.
            Send("GetCloudWatchlists", new { kind, brokerName }).ContinueWith(task => promise.RaiseCompleted(task.Result.Succeed
                ? new ServerResult<IList<T>>(task.Result.Response.GetProperty("items").Deserialize<T[]>(CopyTradingConnection.Options).ToList())
                : new ServerResult<IList<T>>(task.Result.Error)));
            return promise;
        }

        private IPromise<ServerResult<CIdCloudObjectVersion>> Keep(string type, string kind, object value)
        {
            var promise = new Promise<ServerResult<CIdCloudObjectVersion>>();
            // The value is serialized by its runtime type rather than as object, so all of a
            // watchlist's or order's own properties reach the server. The reply's id and version
            // are read as 64-bit integers.
            Send(type, new { kind, value = JsonSerializer.SerializeToNode(value, value.GetType(), CamelCase) }).ContinueWith(task => promise.RaiseCompleted(task.Result.Succeed
                ? new ServerResult<CIdCloudObjectVersion>(new CIdCloudObjectVersion(task.Result.Response.GetProperty("id").GetInt64(), task.Result.Response.GetProperty("version").GetInt64()))
                : new ServerResult<CIdCloudObjectVersion>(task.Result.Error)));
            return promise;
        }

        private IPromise<ServerResult> Remove(string kind, CIdCloudObject cloudObject)
        {
            var promise = new Promise<ServerResult>();
            // The result is built from the request's error alone; the reply body is never read.
            Send("RemoveCloudWatchlist", new { kind, id = cloudObject.Id }).ContinueWith(task => promise.RaiseCompleted(new ServerResult(task.Result.Error)));
            return promise;
        }

        private Task<RequestResult<JsonElement>> Send(string type, object fields)
        {
            // No cancellation token is passed, so a request started here runs to its end even if
            // the caller no longer needs it.
            return _connection.SendAsync(type, fields, PublicCancellationToken.None);
        }
    }
}
