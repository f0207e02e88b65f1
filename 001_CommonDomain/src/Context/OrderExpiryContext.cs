/*
 * Holds whether order expiry is enabled and the expiry moment in user time, and raises a separate
 * change event for each property only when its value actually changes. UtcExpiryDateTime is not
 * stored. It is computed on each read through the injected user-time service from the current
 * ExpiryDateTime, and it is null while expiry is disabled.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Time;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Context
{
    [Export(InstanceKind.MultiInstance, typeof(IOrderExpiryContext))]
    public class OrderExpiryContext : IOrderExpiryContext
    {
        private readonly IUserTimeService _userTimeService;
        private bool _isEnabled;
        private DateTime _expiryDateTime;

        public OrderExpiryContext(IUserTimeService userTimeService)
        {
            _userTimeService = userTimeService;
        }

        #region IOrderExpiryContext Members

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                    return;

                _isEnabled = value;
                IsEnabledChanged.Raise();
            }
        }

        public DateTime ExpiryDateTime
        {
            get => _expiryDateTime;
            set
            {
                // DateTime equality compares ticks only, so a new value that differs only in Kind
                // counts as unchanged and raises no event.
                if (_expiryDateTime == value)
                    return;

                _expiryDateTime = value;
                ExpiryDateTimeChanged.Raise();
            }
        }

        public DateTime? UtcExpiryDateTime
        {
            get
            {
                if (IsEnabled == false)
                    return null;

                return _userTimeService.UserTimeToUtc(ExpiryDateTime);
            }
        }

        public event Action IsEnabledChanged;
        public event Action ExpiryDateTimeChanged;

        #endregion
    }
}
