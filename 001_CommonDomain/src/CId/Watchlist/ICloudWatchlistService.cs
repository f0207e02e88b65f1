using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;
using System.Collections.Generic;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Service for requesting or updating the information about watchlists and theirs orders
    /// </summary>
    public interface ICloudWatchlistService
    {
        /// <summary>
        /// Request for existing watchlist's orders
        /// </summary>
        /// <param name="immutableSimplifiedBrokerName">If string is null then method will return watchlists for currently logged in broker. If value is not null then method returns watchlist for the particular broker</param>
        /// <returns></returns>
        IPromise<ServerResult<IList<CIdCloudWatchlistOrder>>> GetAllWatchListsOrder(string immutableSimplifiedBrokerName);

        /// <summary>
        /// Request for existed cloud watchlists
        /// </summary>
        /// <param name="immutableSimplifiedBrokerName">If string is null then method will return watchlists for currently logged in broker. If value is not null then method returns watchlist for the particular broker</param>
        /// <returns></returns>
        IPromise<ServerResult<IList<CIdCloudWatchlist>>> GetAllWatchLists(string immutableSimplifiedBrokerName);

        /// <summary>
        /// Creates new watchlist in cloud
        /// </summary>
        /// <param name="watchlist"></param>
        /// <returns></returns>
        IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchList(CIdCloudWatchlist watchlist);

        /// <summary>
        /// Adds watchlist order to cloud
        /// </summary>
        /// <param name="watchlistOrder"></param>
        /// <returns></returns>
        IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder);

        /// <summary>
        /// Updates watchlist value in cloud
        /// </summary>
        /// <param name="watchlist"></param>
        /// <returns></returns>
        IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchList(CIdCloudWatchlist watchlist);

        /// <summary>
        /// Updates watchlist order 
        /// </summary>
        /// <param name="watchlistOrder"></param>
        /// <returns></returns>
        IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder);

        /// <summary>
        /// Removes watchlist order from the cloud.
        /// </summary>
        /// <param name="watchlistOrder"></param>
        /// <returns></returns>
        IPromise<ServerResult> RemoveWatchListOrder(CIdCloudObject watchlistOrder);

        /// <summary>
        /// Removes watchlist and watchlist order from the cloud
        /// </summary>
        /// <param name="watchlist"></param>
        /// <returns></returns>
        IPromise<ServerResult> RemoveWatchList(CIdCloudObject watchlist);
    }
}
