using System;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// One weekly trading session in the user's time zone; the current one is indicated, the
    /// next one is bold.
    /// </summary>
    public interface ISymbolTradingIntervalViewModel
    {
        DayOfWeek DayOfWeekFrom { get; }

        TimeSpan TimeSpanFrom { get; }

        DayOfWeek DayOfWeekTo { get; }

        TimeSpan TimeSpanTo { get; }

        string Comment { get; }

        bool IsIndicatedInterval { get; }

        bool IsBoldFontInterval { get; }
    }
}
