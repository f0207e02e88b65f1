/*
 * Adds to the blotter's pattern contract the figures only the details screen shows. Time frame,
 * pattern name, identified time, trend, prices and targets come as preformatted strings. Scores
 * come as nullable integers, where null means the figure is absent.
 */
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    /// <summary>
    /// A pattern Autochartist found, with every figure its details screen shows.
    /// </summary>
    public interface IAutochartistViewModel : IBlotterAutochartistViewModel
    {
        int TimeFrame { get; }

        string PatternString { get; }

        string IdentifiedTimeString { get; }

        string TrendChangeString { get; }

        string PredictionPriceFromString { get; }

        string ResistanceLevelString { get; }

        bool IsKeyLevelAutochartist { get; }

        bool IsFibonacciAutochartist { get; }

        int? InitialTrend { get; }

        int? VolumeIncrease { get; }

        int? Uniformity { get; }

        int? Breakout { get; }

        int? Clarity { get; }

        int? TimeSymmetry { get; }

        int? PriceSymmetry { get; }

        string Target3String { get; }

        string Target5String { get; }

        string Target6String { get; }

        string Target7String { get; }

        string Target10String { get; }

        string Target12String { get; }

        string Target16String { get; }
    }
}
