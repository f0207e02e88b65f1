/*
 * Creates the value sources for the equity stop-loss limits. The upper and lower limits can be
 * made for an existing copying through its repository item provider. For the selected account only
 * the lower limit can be made.
 */
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Repositories;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface IEquityStopLossValueSourceFactory
    {
        IMaxEquityStopLossValueSource CreateMaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider);

        IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForFollower(IRepositoryItemProvider<IFollower> followerProvider);

        IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForSelectedAccount(ISelectedAccountProvider selectedAccountProvider);
    }
}
