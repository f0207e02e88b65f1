using Common.Domain.Time;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A period the market of a symbol is closed; a recurring one repeats every year.
    /// </summary>
    public interface ISymbolHoliday : IDateTimeWithTimeZoneInterval
    {
        string Name { get; }

        string Description { get; }

        bool IsRecurring { get; }
    }
}
