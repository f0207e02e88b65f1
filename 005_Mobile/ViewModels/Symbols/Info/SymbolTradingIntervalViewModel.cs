/*
 * Splits a trading session's start and end into weekday and time of day for display. A current
 * session is both indicated and bold, with the comment Open now. A next session is only bold, with
 * Next. Any other session has no comment.
 */
using System;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolTradingIntervalViewModel : ISymbolTradingIntervalViewModel
    {
        public SymbolTradingIntervalViewModel(DateTime from, DateTime to, bool isCurrent, bool isNext)
        {
            DayOfWeekFrom = from.DayOfWeek;
            TimeSpanFrom = from.TimeOfDay;
            DayOfWeekTo = to.DayOfWeek;
            TimeSpanTo = to.TimeOfDay;
            IsIndicatedInterval = isCurrent;
            IsBoldFontInterval = isCurrent || isNext;
            Comment = isCurrent ? "Open now" : isNext ? "Next" : string.Empty;
        }

        public DayOfWeek DayOfWeekFrom { get; }

        public TimeSpan TimeSpanFrom { get; }

        public DayOfWeek DayOfWeekTo { get; }

        public TimeSpan TimeSpanTo { get; }

        public string Comment { get; }

        public bool IsIndicatedInterval { get; }

        public bool IsBoldFontInterval { get; }
    }
}
