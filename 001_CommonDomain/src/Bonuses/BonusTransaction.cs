/*
 * Immutable bonus transaction as read from the server by BonusTransactionRepository; every value
 * is stored as given, with no checks.
 */
using System;

namespace Common.Domain.Bonuses
{
    public sealed class BonusTransaction : IBonusTransaction
    {
        public BonusTransaction(long id, BonusType bonusType, string note, bool isConversion, decimal value, DateTime dateTime)
        {
            Id = id;
            BonusType = bonusType;
            Note = note;
            // Only transactions marked as conversions are summed by CalculateRealizedBonus; the
            // rest are ignored there.
            IsConversion = isConversion;
            Value = value;
            DateTime = dateTime;
        }

        public long Id { get; }

        public BonusType BonusType { get; }

        public string Note { get; }

        public bool IsConversion { get; }

        public decimal Value { get; }

        public DateTime DateTime { get; }
    }
}
