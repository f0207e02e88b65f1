/*
 * A holiday row: a name, a start and end as text, and whether it is under way.
 */
namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolHolidayViewModel
    {
        string Name { get; }

        string StartDateInUserTimeZone { get; }

        string EndDateInUserTimeZone { get; }

        bool IsHappeningNow { get; }
    }
}
