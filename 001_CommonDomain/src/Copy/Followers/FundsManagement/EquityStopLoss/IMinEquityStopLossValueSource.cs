using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    /// <summary>
    /// Lowest equity floor allowed; null until an exchange rate is known.
    /// </summary>
    public interface IMinEquityStopLossValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
