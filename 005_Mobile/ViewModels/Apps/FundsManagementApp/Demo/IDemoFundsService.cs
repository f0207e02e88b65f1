using System;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Demo
{
    /// <summary>
    /// Adds money to a demo account or takes it out; null on success, otherwise the error.
    /// </summary>
    public interface IDemoFundsService
    {
        /// <summary>
        /// Raised once the server took a deposit (a positive amount) or a withdrawal (a negative one).
        /// </summary>
        event Action<ICIdTraderAccount, decimal> Transferred;

        Task<Error> DepositAsync(ICIdTraderAccount account, decimal amount, string comment, IPublicCancellationToken cancellationToken);

        Task<Error> WithdrawAsync(ICIdTraderAccount account, decimal amount, string comment, IPublicCancellationToken cancellationToken);
    }
}
