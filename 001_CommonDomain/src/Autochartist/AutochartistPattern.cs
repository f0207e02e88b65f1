/*
 * One chart pattern as deserialized from the server's JSON. Its properties are init-only, so a
 * pattern does not change once it is built.
 */
using System;

namespace Common.Domain.Autochartist
{
    /// <summary>
    /// A pattern as the server sends it; figures the pattern's type does not have are null.
    /// </summary>
    public sealed class AutochartistPattern : IAutochartist
    {
        public AutochartistType Type { get; init; }

        public int Interval { get; init; }

        public string SymbolAlias { get; init; }

        public string Url { get; init; }

        public DateTime? UtcPatternEndTime { get; init; }

        public int? Direction { get; init; }

        public int? Length { get; init; }

        public double? VolumeIncrease { get; init; }

        public double? PredictionPriceFrom { get; init; }

        public string Pattern { get; init; }

        public string TrendChange { get; init; }

        public int? InitialTrend { get; init; }

        public int? Uniformity { get; init; }

        public int? Breakout { get; init; }

        public int? Quality { get; init; }

        public int? Clarity { get; init; }

        public double? ResistanceLevel { get; init; }

        public double? TimeSymmetry { get; init; }

        public double? PriceSymmetry { get; init; }

        public FibonacciAutochartistTargets Targets { get; init; }

        /// <summary>
        /// The interface's Targets returns the same object as the concrete Targets property.
        /// </summary>
        IFibonacciAutochartistTargets IAutochartist.Targets => Targets;
    }
}
