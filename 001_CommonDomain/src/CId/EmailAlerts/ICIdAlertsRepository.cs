/*
 * Declares alert repositories that share one shape: a disposable store exposing a notification
 * collection and an event raised per updated item. The email-alert, margin-call and price-alert
 * repositories each specialise it with their own update or lookup members and readiness contracts.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Cancellation;
using System;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// TDomain is covariant (out), so an ICIdAlertsRepository&lt;IPriceAlert&gt; can be used where
    /// an ICIdAlertsRepository&lt;ICIdNotification&gt; is expected.
    /// </summary>
    public interface ICIdAlertsRepository<out TDomain> : IDisposable
    {
        IRepositoryItems<TDomain> Notifications { get; }

        event Action<TDomain> NotificationUpdated;
    }

    public interface ICIdEmailAlertRepository : ICIdAlertsRepository<ICIdEmailAlert>, IReadyStatusProviderExtended
    {
        [Obsolete] IPromise<ServerResult> UpdateNotification(ICIdEmailAlert domainObject, bool sendEmail, IPublicCancellationToken cancellationToken);
        IPromise<ServerResult> UpdateAsync(ICIdEmailAlert alert, bool isEmailNotificationsEnabled, bool isPushNotificationsEnabled, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// Follows the Try pattern: the bool reports whether an alert of that type was found and
        /// placed in alert.
        /// </summary>
        bool TryGetEmailAlert(EmailAlertType type, out ICIdEmailAlert alert);
    }

    public interface ICIdMarginCallRepository : ICIdAlertsRepository<CIdMarginCall>, IReadyStatusProvider
    {
        IPromise<ServerResult> UpdateNotification(CIdMarginCall domainObject, decimal marginLevel, IPublicCancellationToken cancellationToken);
    }

    public interface ICIdPriceAlertsRepository : ICIdAlertsRepository<IPriceAlert>, Equality.INotifyUpdated, Repositories.ILoadingStatusProvider
    {
        event Action<IPriceAlert> PriceAlertTriggered;
        event Action<IPriceAlert> PriceAlertDeleted;
    }
}
