using System;

namespace Common.Domain.Context
{
    /// <summary>
    /// Expiry of the order being made, in the user's time zone.
    /// </summary>
    public interface IOrderExpiryContext
    {
        bool IsEnabled { get; set; }

        DateTime ExpiryDateTime { get; set; }

        /// <summary>
        /// Null while expiry is off.
        /// </summary>
        DateTime? UtcExpiryDateTime { get; }

        event Action IsEnabledChanged;

        event Action ExpiryDateTimeChanged;
    }
}
