using System.Globalization;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.ViewModels.Extensions
{
    /// <summary>
    /// A margin level as its combo box shows it; none (a row between two levels) reads as no text.
    /// </summary>
    public static class MarginLevelExtensions
    {
        public static string ToStringWithPercent(this MarginLevel level)
        {
            return level == null ? string.Empty : level.Percent.ToString(CultureInfo.CurrentCulture) + "%";
        }

        public static string ToStringWithPercentAndHint(this MarginLevel level)
        {
            string text = level.ToStringWithPercent();
            return string.IsNullOrEmpty(level?.Hint) ? text : $"{text} ({level.Hint})";
        }
    }
}
