/*
 * Turns a pattern record into display strings and numbers. Prices share one format chosen at
 * construction, and missing figures become a dash. Scores are rounded with Math.Round. The
 * identified time is converted to user time and fixed once; all other members read the record on
 * each get.
 */
using System;
using System.Globalization;
using Common.Domain.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    /// <summary>
    /// An Autochartist pattern in words; a missing figure reads as a dash, prices take the symbol's digits.
    /// </summary>
    public sealed class AutochartistViewModel : ViewModelBase, IAutochartistViewModel
    {
        private readonly IAutochartist _autochartist;
        private readonly string _priceFormat;

        /// <param name="digits">The symbol's digits; null where the symbol is not known, whose prices keep the digits they have.</param>
        public AutochartistViewModel(IAutochartist autochartist, Func<DateTime, DateTime> toUserTime, int? digits)
        {
            _autochartist = autochartist;
            // Example: digits 3 gives "F3", so 1.2 shows as 1.200; no digits gives "0.#####", so
            // 1.23400 shows as 1.234 and 1.2345678 as 1.23457.
            _priceFormat = digits.HasValue ? "F" + digits : "0.#####";
            ImageViewModel = new BlotterImageViewModel(autochartist.Url);
            // Converted through toUserTime, then formatted in the current culture; a missing end
            // time reads as a dash.
            IdentifiedTimeString = autochartist.UtcPatternEndTime.HasValue
                ? toUserTime(autochartist.UtcPatternEndTime.Value).ToString("dd/MM/yyyy HH:mm", CultureInfo.CurrentCulture)
                : "-";
        }

        public IBlotterImageViewModel ImageViewModel { get; }

        public int TimeFrame => _autochartist.Interval;

        /// <summary>
        /// Falls back to the type's enum name when the record gives no pattern text.
        /// </summary>
        public string PatternString => _autochartist.Pattern ?? _autochartist.Type.ToString();

        public string IdentifiedTimeString { get; }

        public int? Direction => _autochartist.Direction;

        /// <summary>
        /// Example: 1 reads Up, while 0 and -1 both read Down.
        /// </summary>
        public string DirectionString => Direction == null ? "-" : Direction > 0 ? "Up" : "Down";

        /// <summary>
        /// Example: a length of 12 reads "12 bars".
        /// </summary>
        public string LengthString => _autochartist.Length.HasValue ? $"{_autochartist.Length} bars" : "-";

        public string TrendChangeString => _autochartist.TrendChange ?? "-";

        public string PredictionPriceFromString => Format(_autochartist.PredictionPriceFrom);

        public string ResistanceLevelString => Format(_autochartist.ResistanceLevel);

        public bool IsKeyLevelAutochartist => _autochartist.Type == AutochartistType.KeyLevel;

        public bool IsFibonacciAutochartist => _autochartist.Type == AutochartistType.Fibonacci;

        public int? InitialTrend => _autochartist.InitialTrend;

        public int? VolumeIncrease => Round(_autochartist.VolumeIncrease);

        public int? Uniformity => _autochartist.Uniformity;

        public int? Breakout => _autochartist.Breakout;

        public int? Quality => _autochartist.Quality;

        public int? Clarity => _autochartist.Clarity;

        public int? TimeSymmetry => Round(_autochartist.TimeSymmetry);

        public int? PriceSymmetry => Round(_autochartist.PriceSymmetry);

        /// <summary>
        /// A missing Targets object and a missing single target both give a dash.
        /// </summary>
        public string Target3String => Format(_autochartist.Targets?.Target3);

        public string Target5String => Format(_autochartist.Targets?.Target5);

        public string Target6String => Format(_autochartist.Targets?.Target6);

        public string Target7String => Format(_autochartist.Targets?.Target7);

        public string Target10String => Format(_autochartist.Targets?.Target10);

        public string Target12String => Format(_autochartist.Targets?.Target12);

        public string Target16String => Format(_autochartist.Targets?.Target16);

        private static int? Round(double? value)
        {
            // Math.Round rounds halves to even: 2.5 gives 2 and 3.5 gives 4.
            return value.HasValue ? (int)Math.Round(value.Value) : (int?)null;
        }

        private string Format(double? value)
        {
            // The current culture sets the decimal separator, e.g. 1,200 rather than 1.200 in a
            // comma culture.
            return value?.ToString(_priceFormat, CultureInfo.CurrentCulture) ?? "-";
        }
    }
}
