using System.Globalization;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.ViewModels.Extensions
{
    public static class MarginLevelExtensions
    {
        /// <summary>The level in percent; empty for no level (a list row whose level is not set yet).</summary>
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
