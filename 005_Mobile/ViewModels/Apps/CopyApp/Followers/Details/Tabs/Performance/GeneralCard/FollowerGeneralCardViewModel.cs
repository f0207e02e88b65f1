/*
 * Keeps the general card of one copying's performance tab current: leverage, deposit currency,
 * formatted equity, equity stop loss and copying state. The constructor subscribes to four
 * sources: parent account updates, equity invalidation, follower updates and status changes. Each
 * handler raises PropertyChanged only for the properties that depend on its source. Every value
 * except AllTimeRoi is computed again on each read rather than stored, so a notification is all a
 * binding needs to refresh. The equity source is created here and disposed in Dispose, which must
 * run to detach the card from the shared tracker and repository.
 */
using System;
using System.Globalization;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.Equity;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard
{
    /// <summary>
    /// The copying's account, equity, equity stop loss and state, kept current.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FollowerGeneralCardViewModel))]
    public sealed class FollowerGeneralCardViewModel : ViewModelBase, IFollowerGeneralCardViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly IFollowerEquityValueSource _equity;
        private readonly FollowerStatusTracker _statusTracker;
        private readonly IParentAccountsRepository _parentAccounts;
        /// <summary>
        /// The only stored value. It is set from outside the card, and nothing in this class ever
        /// clears it.
        /// </summary>
        private decimal? _allTimeRoi;

        public FollowerGeneralCardViewModel(IFollower follower, FollowerFundsServices services)
        {
            _follower = follower;
            _statusTracker = services.StatusTracker;
            _parentAccounts = services.ParentAccountsRepository;
            _parentAccounts.AccountUpdated += OnParentAccountUpdated;
            _equity = services.EquityValueSourceFactory.Create(follower);
            _equity.Invalidated += OnUpdated;
            _follower.Updated += OnUpdated;
            _statusTracker.StatusChanged += OnStatusChanged;
        }

        public long TraderLogin => _follower.TraderLogin;

        /// <summary>
        /// Uses the parent account's leverage once that account is found, and the strategy
        /// provider's leverage until then.
        /// </summary>
        public int Leverage => Parent?.Leverage ?? _follower.StrategyProvider.Leverage;

        /// <summary>The copying's time-weighted return since it started, in percent; null until its history is loaded.</summary>
        public decimal? AllTimeRoi
        {
            get => _allTimeRoi;
            set => SetProperty(ref _allTimeRoi, value);
        }

        public string Equity => Format(_equity.Value);

        /// <summary>
        /// A threshold of zero or less counts as no stop loss and yields null. For example, 150
        /// with a two-digit currency gives "150.00".
        /// </summary>
        public string EquityStopLoss => _follower.EquityStopLossThreshold > 0 ? Format(_follower.EquityStopLossThreshold) : null;

        public string FollowerDepositCurrency => Parent?.DepositCurrency;

        public FollowerStatus FollowerStatus
        {
            get
            {
                // Updating and Pending both show as Updating. Every other status, including
                // Replicating, shows as Replicating.
                switch (_statusTracker.GetStatus(_follower.Id))
                {
                    case CopyingStatus.Stopped:
                        return FollowerStatus.Stopped;
                    case CopyingStatus.Stopping:
                        return FollowerStatus.Stopping;
                    case CopyingStatus.Updating:
                    case CopyingStatus.Pending:
                        return FollowerStatus.Updating;
                    default:
                        return FollowerStatus.Replicating;
                }
            }
        }

        public string FollowerStatusDescription => FollowerStatus.ToString();

        public bool IsCollateralOver => false;

        /// <summary>The parent account, looked up each time: the accounts may be loaded after the card is made.</summary>
        private ICIdTraderAccount Parent => _parentAccounts.FindParentAccount(_follower);

        /// <summary>
        /// Detaches from every source the constructor subscribed to, and disposes the equity source
        /// it created. Without this, the shared tracker and repository keep the card alive.
        /// </summary>
        public void Dispose()
        {
            _equity.Invalidated -= OnUpdated;
            _equity.Dispose();
            _follower.Updated -= OnUpdated;
            _statusTracker.StatusChanged -= OnStatusChanged;
            _parentAccounts.AccountUpdated -= OnParentAccountUpdated;
        }

        private string Format(decimal? value)
        {
            // The number of decimals follows the parent account's currency, or 2 when there is no
            // parent account yet. For example, 1234.5 with 3 digits gives "1,234.500" under an
            // en-US culture. A null value gives null.
            return value?.ToString("N" + (Parent?.DepositCurrencyDigits ?? 2), CultureInfo.CurrentCulture);
        }

        private void OnUpdated()
        {
            RaisePropertyChanged(nameof(Equity));
            RaisePropertyChanged(nameof(EquityStopLoss));
        }

        /// <summary>
        /// A parent account change can alter the currency digits that Format uses, so both equity
        /// texts are raised again as well.
        /// </summary>
        private void OnParentAccountUpdated()
        {
            RaisePropertyChanged(nameof(Leverage));
            RaisePropertyChanged(nameof(FollowerDepositCurrency));
            OnUpdated();
        }

        private void OnStatusChanged(long followerId)
        {
            // The tracker is shared by every copying, so only events for this follower's id
            // refresh the card.
            if (followerId == _follower.Id)
            {
                RaisePropertyChanged(nameof(FollowerStatus));
                RaisePropertyChanged(nameof(FollowerStatusDescription));
            }
        }
    }
}
