/*
 * Exposes the deposit currency name of a follower's parent account. It invalidates whenever the
 * follower, any parent account or the repository's readiness changes. If the parent account cannot
 * be read, it returns the last currency it saw rather than null.
 */
namespace Common.Domain.Copy.Followers.FundsManagement
{
    using Core.Container.Attributes;
    using CopyingManagement.StartCopying.AccountSelector;
    using ValueSources;

    [Export(
        InstanceKind.Manual,
        "Copy",
        new[] { typeof(IFollowerCurrencyNameValueSource) })]
    public class FollowerCurrencyNameValueSource : AbstractValueSource<string>, IFollowerCurrencyNameValueSource
    {
        private readonly IFollower _follower;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private string _latestNotNullValue;

        public FollowerCurrencyNameValueSource(IFollower follower, IParentAccountsRepository parentAccountsRepository)
        {
            _follower = follower;
            _parentAccountsRepository = parentAccountsRepository;

            _follower.Updated += Invalidate;

            _parentAccountsRepository.AccountUpdated += Invalidate;
            _parentAccountsRepository.IsReadyChanged += Invalidate;
        }

        private Common.Domain.CId.Account.ICIdTraderAccount ParentAccount
        {
            get
            {
                // A repository that is not ready yields no parent, which the Value getter treats
                // like a missing currency.
                if (_parentAccountsRepository.IsReady == false)
                {
                    return null;
                }

                return _parentAccountsRepository.FindParentAccount(_follower);
            }
        }

        public override string Value
        {
            get
            {
                string accountDepositCurrency = ParentAccount?.DepositCurrency;

                if (accountDepositCurrency != null)
                {
                    _latestNotNullValue = accountDepositCurrency;
                }

                // Example: after reading USD once, a later read while the repository is not ready
                // returns USD again; before any currency has been seen, it returns null.
                return accountDepositCurrency ?? _latestNotNullValue;
            }
        }

        public void Dispose()
        {
            _follower.Updated -= Invalidate;

            _parentAccountsRepository.AccountUpdated -= Invalidate;
            _parentAccountsRepository.IsReadyChanged -= Invalidate;
        }
    }
}
