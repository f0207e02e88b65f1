using System;

namespace Common.Domain.Trading.Signals.Bbsp
{
    /// <summary>
    /// A BBSP target as the server sends it: a long or short one has its entry, targets, pivot and confirmation prices, a
    /// neutral one its three resistances and supports; the prices of the other kind are null.
    /// </summary>
    public sealed class BbspTarget
    {
        public string SymbolName { get; init; }

        public BbspTargetKind Kind { get; init; }

        /// <summary>The span the target is meant for, such as intraday.</summary>
        public string Term { get; init; }

        public DateTime CreatedAt { get; init; }

        public string Conviction { get; init; }

        /// <summary>The target's story, in HTML.</summary>
        public string Description { get; init; }

        public bool WasUpdated { get; init; }

        /// <summary>What changed at the last update; null when the target was not updated.</summary>
        public string DescriptionUpdate { get; init; }

        public double? EntryPrice { get; init; }

        public double? TargetPrice { get; init; }

        public double? AlternativeTargetPrice { get; init; }

        public double? MinTargetPrice { get; init; }

        public double? MaxTargetPrice { get; init; }

        public double? PivotPrice { get; init; }

        public double? ConfirmationPrice { get; init; }

        public double? Resist1 { get; init; }

        public double? Resist2 { get; init; }

        public double? Resist3 { get; init; }

        public double? Support1 { get; init; }

        public double? Support2 { get; init; }

        public double? Support3 { get; init; }
    }
}
