using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Instrumentation;
using Common.Domain.Symbols;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// A price alert has an id and its update time, besides its price condition.
    /// </summary>
    public interface IPriceAlert : ICIdNotification, IDomainObjectWithId
    {
        /// <summary>
        /// The message shown in the app and/or the push notification sent by the server when the alert is triggered.
        /// </summary>
        string AlertMessage { get; }

        /// <summary>
        /// Expresses if the price needs to be higher or lower than the value indicated by the Price attribute.
        /// </summary>
        ConditionType ConditionType { get; }

        /// <summary>
        /// The cTrader symbol name related to the Id passed within the request.
        /// </summary>
        string SymbolName { get; }

        /// <summary>
        /// Price level to trigger the alert (for instance 1.2500).
        /// </summary>
        decimal Price { get; }

        /// <summary>
        /// Quote type (Bid or Ask).
        /// </summary>
        QuoteType QuoteType { get; }


        /// <summary>
        /// True: a price alert message should be displayed in the app quotes.
        /// False: no message should be displayed.
        /// </summary>
        bool ShowAlert { get; }


        /// <summary>
        /// Overwrites this alert's values from another instance, keeping object identity.
        /// </summary>
        void UpdateFrom(IPriceAlert other);
    }
}
