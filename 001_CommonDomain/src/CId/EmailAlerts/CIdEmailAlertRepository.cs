/*
 * Loads the user's e-mail alert settings with the GetEmailAlerts request, reading the emailAlerts
 * array, and sends changes with UpdateEmailAlert. The server's answer is copied onto the held
 * alert through its Update, which raises the alert's own Updated event as well as
 * NotificationUpdated.
 */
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
    /// The user's alert switches (e-mail and push for each alert kind) on the server, loaded once signed in; ready
    /// while they are loaded.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdEmailAlertRepository))]
    public sealed class CIdEmailAlertRepository : CIdAlertsRepositoryBase<ICIdEmailAlert>, ICIdEmailAlertRepository
    {
        public CIdEmailAlertRepository(CopyTradingConnection connection)
            : base(connection, "GetEmailAlerts", "emailAlerts")
        {
        }

        [Obsolete]
        public IPromise<ServerResult> UpdateNotification(ICIdEmailAlert domainObject, bool sendEmail, IPublicCancellationToken cancellationToken)
        {
            // Keeps the alert's current push switch, so only the e-mail switch changes.
            return UpdateAsync(domainObject, sendEmail, domainObject.SendPush, cancellationToken);
        }

        public IPromise<ServerResult> UpdateAsync(ICIdEmailAlert alert, bool isEmailNotificationsEnabled, bool isPushNotificationsEnabled, IPublicCancellationToken cancellationToken)
        {
            // The kind goes as its enum name, the same form Read parses back.
            return Update(alert, "UpdateEmailAlert", new { type = alert.NotificationType.ToString(), sendEmail = isEmailNotificationsEnabled, sendPush = isPushNotificationsEnabled },
                alert.Update, cancellationToken);
        }

        public bool TryGetEmailAlert(EmailAlertType type, out ICIdEmailAlert alert)
        {
            // Returns false while nothing is loaded, e.g. before sign-in or after the connection
            // drops.
            alert = Items.FirstOrDefault(a => a.NotificationType == type);
            return alert != null;
        }

        protected override ICIdEmailAlert Read(JsonElement item)
        {
            // Enum.Parse throws for a kind name this enum lacks, and GetProperty throws for any
            // missing field.
            return new CIdEmailAlert(
                Enum.Parse<EmailAlertType>(item.GetProperty("type").GetString()),
                item.GetProperty("sendEmail").GetBoolean(),
                item.GetProperty("sendPush").GetBoolean(),
                item.GetProperty("utcLastUpdateTime").GetDateTime());
        }
    }
}
