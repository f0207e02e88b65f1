/*
 * Computes the realized bonus on demand, and RealizedBonusChanged signals a recheck.
 */
using System;

namespace Common.Domain.Bonuses
{
    public interface IRealizedBonusProvider
    {
        decimal CalculateRealizedBonus();

        event Action RealizedBonusChanged;
    }
}
