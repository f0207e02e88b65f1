/*
 * One bonus movement with an id: its direction, note, conversion flag, amount and time. The
 * DateTime does not state whether it is UTC.
 */
using Common.Domain.Instrumentation;
using System;

namespace Common.Domain.Bonuses
{
    public interface IBonusTransaction : IDomainObjectWithId
    {
        BonusType BonusType { get; }
        string Note { get; }
        bool IsConversion { get; }
        decimal Value { get; }

        DateTime DateTime { get; }
    }
}
