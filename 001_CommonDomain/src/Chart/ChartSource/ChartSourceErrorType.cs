/*
 * Lists chart-source failure kinds; the implicit values start at Unknown = 0.
 */
namespace Common.Domain.Chart.ChartSource
{
    public enum ChartSourceErrorType
    {
        Unknown,

        SymbolDisabled,

        SymbolNotFound,

        InvalidData,

        RequestFrequencyExceeded,
    }
}
