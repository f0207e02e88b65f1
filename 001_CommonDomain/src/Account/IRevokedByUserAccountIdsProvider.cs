/*
 * Exposes account ids as a HashSet, giving constant-time membership checks and no duplicate
 * entries.
 */
using System.Collections.Generic;

namespace Common.Domain.Account
{
    public interface IRevokedByUserAccountIdsProvider
    {
        HashSet<long> Ids { get; }
    }
}
