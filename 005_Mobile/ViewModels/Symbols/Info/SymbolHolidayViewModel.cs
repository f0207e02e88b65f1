/*
 * An immutable holiday row that formats its start and end times once, at construction, as
 * day/month/year hours:minutes; no time zone conversion happens here.
 */
using System;
using System.Globalization;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolHolidayViewModel : ISymbolHolidayViewModel
    {
        public SymbolHolidayViewModel(string name, DateTime startInUserTimeZone, DateTime endInUserTimeZone, bool isHappeningNow)
        {
            Name = name;
            // The fixed pattern sets day-first order and 24-hour time; the '/' is replaced by the
            // current culture's date separator, so a culture using dots shows dots.
            StartDateInUserTimeZone = startInUserTimeZone.ToString("dd/MM/yyyy HH:mm", CultureInfo.CurrentCulture);
            EndDateInUserTimeZone = endInUserTimeZone.ToString("dd/MM/yyyy HH:mm", CultureInfo.CurrentCulture);
            IsHappeningNow = isHappeningNow;
        }

        public string Name { get; }

        public string StartDateInUserTimeZone { get; }

        public string EndDateInUserTimeZone { get; }

        public bool IsHappeningNow { get; }
    }
}
