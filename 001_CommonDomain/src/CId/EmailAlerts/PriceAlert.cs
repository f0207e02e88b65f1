/*
 * Holds one price alert and checks quotes against it. UpdateFrom copies a newer description onto
 * the same object and raises Updated, keeping the Id.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;

namespace Common.Domain.CId.EmailAlerts
{
    public sealed class PriceAlert : IPriceAlert
    {
        public PriceAlert(long id, string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert)
        {
            Id = id;
            SymbolName = symbolName;
            QuoteType = quoteType;
            ConditionType = conditionType;
            Price = price;
            AlertMessage = alertMessage;
            ShowAlert = showAlert;
            // Set from the local clock here and in UpdateFrom, never taken from another source.
            UtcLastUpdateTime = DateTime.UtcNow;
        }

        public event Action Updated;

        public long Id { get; }

        public EmailAlertType NotificationType => EmailAlertType.PriceAlert;

        public DateTime UtcLastUpdateTime { get; private set; }

        public string AlertMessage { get; private set; }

        public ConditionType ConditionType { get; private set; }

        public string SymbolName { get; private set; }

        public decimal Price { get; private set; }

        public QuoteType QuoteType { get; private set; }

        public bool ShowAlert { get; private set; }

        /// <summary>
        /// True when the price of the alert's side has reached the alert's price.
        /// </summary>
        public bool IsReachedBy(decimal bid, decimal ask)
        {
            decimal current = QuoteType == QuoteType.Bid ? bid : ask;
            // Any condition other than GreaterOrEqual is treated as less-or-equal. For example, a
            // Bid alert at 1.10 with GreaterOrEqual is reached by a bid of 1.10 or 1.11 but not
            // 1.09, and the ask is ignored.
            return ConditionType == ConditionType.GreaterOrEqual ? current >= Price : current <= Price;
        }

        public void UpdateFrom(IPriceAlert other)
        {
            // Every field but Id is copied, so the alert keeps its identity; the time is stamped
            // now rather than copied.
            AlertMessage = other.AlertMessage;
            ConditionType = other.ConditionType;
            SymbolName = other.SymbolName;
            Price = other.Price;
            QuoteType = other.QuoteType;
            ShowAlert = other.ShowAlert;
            UtcLastUpdateTime = DateTime.UtcNow;
            Updated?.Invoke();
        }
    }
}
