/*
 * Exposes the UTC moment at which the object was last updated.
 */
using System;

namespace Common.Domain.Trading
{
    public interface IHasUtcLastUpdateTime
    {
        DateTime UtcLastUpdateTime { get; }
    }
}
