using System.Collections.Generic;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Watchlist
{
    public class ResettableRepositoryItems<T> : RepositoryItemsCollection<T>, IResettableRepositoryItems<T>
    {
        /// <summary>
        /// Replaces every item and raises Changed once.
        /// </summary>
        public void ResetItems(IEnumerable<T> items)
        {
            Reset(items);
        }
    }
}
