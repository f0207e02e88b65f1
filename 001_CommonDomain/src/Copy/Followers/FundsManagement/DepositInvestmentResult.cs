/*
 * Outcome of adding funds. The parameterless constructor means success, and the Error constructor
 * means failure.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    public class DepositInvestmentResult : ServerResult
    {
        public DepositInvestmentResult()
        {
        }

        public DepositInvestmentResult(Error error) : base(error)
        {
        }
    }
}
