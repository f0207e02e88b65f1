/*
 * Chooses whether a picker selects a calendar date or a time.
 */
namespace Mobile.Droid.miriNex.Views.Controls;

public enum DateTimeSelectionKind
{
    DateCalendar,
    Time
}
