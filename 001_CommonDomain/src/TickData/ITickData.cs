/*
 * A single price value together with the moment it refers to.
 */
using System;

namespace Common.Domain.TickData
{
    public interface ITickData
    {
        DateTime Time { get; }

        double Price { get; }
    }
}
