using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    /// <summary>
    /// Highest equity floor allowed; null while equity is unknown.
    /// </summary>
    public interface IMaxEquityStopLossValueSource : IValueSource<decimal?>
    {
    }
}
