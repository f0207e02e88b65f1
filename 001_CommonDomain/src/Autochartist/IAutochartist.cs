/*
 * One chart pattern result: its kind, interval, symbol alias, link and end time, plus
 * pattern-specific metrics. Nearly every metric is nullable, and the comments group some of them
 * under key level and Fibonacci, so callers must expect gaps depending on Type.
 */
using System;

namespace Common.Domain.Autochartist
{
    public interface IAutochartist
    {
        AutochartistType Type { get; }

        int Interval { get; }

        string SymbolAlias { get; }

        string Url { get; }

        /// <summary>
        /// Nullable UTC end time, so a result may carry no end.
        /// </summary>
        DateTime? UtcPatternEndTime { get; }

        // Key level props
        int? Direction { get; }

        int? Length { get; }

        double? VolumeIncrease { get; }

        double? PredictionPriceFrom { get; }


        string Pattern { get; }

        string TrendChange { get; }

        int? InitialTrend { get; }

        int? Uniformity { get; }

        int? Breakout { get; }

        int? Quality { get; }

        int? Clarity { get; }

        double? ResistanceLevel { get; }

        // Fibonacci props
        double? TimeSymmetry { get; }

        double? PriceSymmetry { get; }

        IFibonacciAutochartistTargets Targets { get; }
    }
}
