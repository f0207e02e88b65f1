/*
 * Shows notifications about account access being granted, withdrawn or declined, each only when
 * needed; the service is disposable.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Account
{
    public interface ISharingAccountsNotificationService : IDisposable
    {
        bool IsNotificationAboutGrantedAccessEnabled { get; set; }
        void ShowNotificationAboutGrantedAccessIfNeeded(ICIdTraderAccount account);
        void ShowNotificationAboutWithdrawnAccessIfNeeded(ICIdTraderAccount account);
        /// <summary>
        /// Takes both the old and the updated account, while the other two notices take a single
        /// account.
        /// </summary>
        void ShowNotificationAboutDecliningAccessIfNeeded(ICIdTraderAccount oldAccount, ICIdTraderAccount updatedAccount);
    }
}
