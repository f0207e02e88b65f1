/*
 * Outcome of removing funds. The parameterless constructor means success, and the Error
 * constructor means failure.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    public class WithdrawInvestmentResult : ServerResult
    {
        public WithdrawInvestmentResult()
        {
        }

        public WithdrawInvestmentResult(Error error) : base(error)
        {
        }
    }
}
