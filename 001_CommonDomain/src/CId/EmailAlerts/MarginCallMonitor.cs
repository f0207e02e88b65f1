using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Core.Container.Attributes;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The margin call thresholds of the trading accounts (each at the level the user set on the server, else at its
    /// default level), and the current account's margin level falling to them: a threshold is reached each time the
    /// margin level goes from above it (or from no margin used) to at or below it.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(MarginCallMonitor))]
    public sealed class MarginCallMonitor : IDisposable
    {
        private readonly ICIdMarginCallRepository _repository;
        private readonly IMarginCallAlertLevelsProvider _levels;
        private readonly IAccountCalculatedInfoProvider _calculatedInfo;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly object _sync = new object();
        private long _accountId;
        private decimal? _marginLevel;

        public MarginCallMonitor(ICIdMarginCallRepository repository, IMarginCallAlertLevelsProvider levels,
                                 IAccountCalculatedInfoProvider calculatedInfo, ICurrentLinkedAccountProvider accountProvider)
        {
            _repository = repository;
            _levels = levels;
            _calculatedInfo = calculatedInfo;
            _accountProvider = accountProvider;
            _calculatedInfo.Updated += OnUpdated;
        }

        /// <summary>
        /// The threshold reached, and the account's margin level in percent.
        /// </summary>
        public event Action<CIdMarginCall, decimal> MarginLevelReached;

        /// <summary>
        /// The account's threshold of the index (one of the allowed indexes).
        /// </summary>
        public CIdMarginCall GetMarginCall(long ctidTraderAccountId, int index)
        {
            EmailAlertType type = _levels.GetEmailAlertTypeByIndex(index);
            return _repository.Notifications.FirstOrDefault(m => m.CtidTraderAccountId == ctidTraderAccountId && m.NotificationType == type)
                ?? new CIdMarginCall(ctidTraderAccountId, type, _levels.GetDefaultLevelByIndex(index), DateTime.MinValue);
        }

        public void Dispose()
        {
            _calculatedInfo.Updated -= OnUpdated;
        }

        private void OnUpdated()
        {
            long accountId = _accountProvider.CurrentLinkedAccount.Value?.CtidTraderAccountId ?? 0;
            decimal? marginLevel = _calculatedInfo.MarginLevel;
            decimal? previous;
            lock (_sync)
            {
                bool isSameAccount = accountId == _accountId;
                previous = isSameAccount ? _marginLevel ?? decimal.MaxValue : (decimal?)null;
                _accountId = accountId;
                _marginLevel = marginLevel;
            }

            if (accountId == 0 || previous == null || marginLevel == null)
            {
                return;
            }

            foreach (CIdMarginCall marginCall in _levels.GetAllowedIndexes().Select(index => GetMarginCall(accountId, index)))
            {
                if (previous > marginCall.MarginLevel && marginLevel <= marginCall.MarginLevel)
                {
                    MarginLevelReached?.Invoke(marginCall, marginLevel.Value);
                }
            }
        }
    }
}
