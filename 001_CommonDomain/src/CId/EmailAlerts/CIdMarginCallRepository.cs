using System;
using System.Linq;
using System.Text.Json;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Promises;
using Common.Domain.Copy;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The margin levels the user set on the server for the margin call thresholds of each trading account, loaded once
    /// signed in; ready while they are loaded. A threshold the user never set is not held.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdMarginCallRepository))]
    public sealed class CIdMarginCallRepository : CIdAlertsRepositoryBase<CIdMarginCall>, ICIdMarginCallRepository
    {
        public CIdMarginCallRepository(CopyTradingConnection connection)
            : base(connection, "GetMarginCalls", "marginCalls")
        {
        }

        /// <summary>
        /// Sets the threshold's margin level; a threshold not held yet is held once the server has it.
        /// </summary>
        public IPromise<ServerResult> UpdateNotification(CIdMarginCall domainObject, decimal marginLevel, IPublicCancellationToken cancellationToken)
        {
            return Update(domainObject, "SetMarginCall",
                new { accountId = domainObject.CtidTraderAccountId, type = domainObject.NotificationType.ToString(), marginLevel }, marginCall =>
                {
                    domainObject.Update(marginCall);
                    if (!Items.Contains(domainObject))
                    {
                        Items.Add(domainObject);
                    }
                }, cancellationToken);
        }

        protected override CIdMarginCall Read(JsonElement item)
        {
            return new CIdMarginCall(
                item.GetProperty("accountId").GetInt64(),
                Enum.Parse<EmailAlertType>(item.GetProperty("type").GetString()),
                item.GetProperty("marginLevel").GetDecimal(),
                item.GetProperty("utcLastUpdateTime").GetDateTime());
        }
    }
}
