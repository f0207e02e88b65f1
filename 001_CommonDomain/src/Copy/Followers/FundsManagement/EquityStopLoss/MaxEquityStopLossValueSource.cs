/*
 * Computes the highest equity stop loss allowed for the follower held by a repository item
 * provider: the follower's equity minus one unit of its currency's smallest fraction. When the
 * provider becomes ready or replaces its item, the equity and currency digits sources are disposed
 * and rebuilt for the current follower. Their invalidations are forwarded so the cached value is
 * recalculated. Dispose detaches from the provider and releases both inner sources.
 */
namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    using System;
    using Core.Container;
    using Equity;
    using Repositories;
    using ValueSources;

    public class MaxEquityStopLossValueSource : ValueSource<decimal?>, IMaxEquityStopLossValueSource
    {
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IRepositoryItemProvider<IFollower> _followerProvider;
        private IFollowerCurrencyDigitsValueSource _currencyDigitsValueSource;
        private IFollowerEquityValueSource _equityValueSource;

        public MaxEquityStopLossValueSource(
            IRepositoryItemProvider<IFollower> followerProvider,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory)
        {
            _followerProvider = followerProvider;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;

            _followerProvider.ItemReplaced += RecreateEquityValueSourceIfPossible;
            _followerProvider.Ready += RecreateEquityValueSourceIfPossible;

            RecreateEquityValueSourceIfPossible();
        }

        private void RecreateEquityValueSourceIfPossible()
        {
            // Old sources are released first so that a replaced follower leaves no handlers
            // pointing at this instance; with no follower, both fields stay null.
            DisposeFollowerEquityValueSource();
            DisposeFollowerCurrencyDigitsValueSource();

            if (_followerProvider.Item == null)
            {
                // Invalidates even without a follower so that a value computed for a previous
                // follower is dropped; CalculateValue then yields null.
                Invalidate();
                return;
            }

            IFollower follower = _followerProvider.Item;

            _equityValueSource = _followerEquityValueSourceFactory.Create(follower);
            _equityValueSource.Invalidated += Invalidate;

            _currencyDigitsValueSource = _followerCurrencyDigitsValueSourceFactory.Create(follower);
            _currencyDigitsValueSource.Invalidated += Invalidate;

            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            decimal? equity = _equityValueSource?.Value;
            // The step is 10 to the power of minus the currency digits: 2 digits give 0.01, so an
            // equity of 1000 gives 999.99. Missing digits count as 0, giving a step of 1.
            var equityStopLossMinimum = (decimal)Math.Pow(10, 0 - (_currencyDigitsValueSource?.Value ?? 0));

            // Lifted decimal arithmetic: a null equity makes the result null.
            return equity - equityStopLossMinimum;
        }

        private void DisposeFollowerEquityValueSource()
        {
            if (_equityValueSource != null)
            {
                _equityValueSource.Invalidated -= Invalidate;
            }

            _equityValueSource?.Dispose();
            _equityValueSource = null;
        }

        private void DisposeFollowerCurrencyDigitsValueSource()
        {
            if (_currencyDigitsValueSource != null)
            {
                _currencyDigitsValueSource.Invalidated -= Invalidate;
            }

            _currencyDigitsValueSource?.Dispose();
            _currencyDigitsValueSource = null;
        }

        public void Dispose()
        {
            _followerProvider.Ready -= RecreateEquityValueSourceIfPossible;
            _followerProvider.ItemReplaced -= RecreateEquityValueSourceIfPossible;

            DisposeFollowerEquityValueSource();
            DisposeFollowerCurrencyDigitsValueSource();
        }
    }
}
