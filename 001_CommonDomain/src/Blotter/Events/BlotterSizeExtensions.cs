/*
 * Converts a blotter size to the domain Size according to its concrete type. A
 * contract-for-difference volume goes with lotSize to Size.FromVolume, and a spread-betting stake
 * goes alone to Size.FromStake.
 */
using System;
using Common.Domain.Sizes;

namespace Common.Domain.Blotter.Events
{
    public static class BlotterSizeExtensions
    {
        public static Size ToDomainSize(this IBlotterSize blotterSize, decimal lotSize)
        {
            switch (blotterSize)
            {
                case ContractForDifferenceBlotterSize cfd:
                    return Size.FromVolume(cfd.Volume, lotSize);
                case SpreadBettingBlotterSize spreadBetting:
                    return Size.FromStake(spreadBetting.Stake);
                // Any other IBlotterSize implementation lands here and throws, and so does a null
                // argument, because null matches no type pattern.
                default:
                    throw new InvalidOperationException("unachievable line");
            }
        }
    }
}
