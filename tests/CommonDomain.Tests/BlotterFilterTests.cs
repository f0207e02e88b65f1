/*
 * Checks the blotter filter flow. Partial update requests are merged into the current filter,
 * services work out account or symbol changes and send them as partial updates, the feed hides
 * items of switched-off accounts, and concurrent partial updates are applied in sequence. The
 * constructor makes both stubbed services ready and records every request sent through
 * _partialUpdate in _sent. Tests can then inspect the last request, or see null when nothing was
 * sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Aliases;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class BlotterFilterTests
    {
        private readonly IBlotterFilterRepository _filterRepository = Substitute.For<IBlotterFilterRepository>();
        private readonly IBlotterFilterPartialUpdateService _partialUpdate = Substitute.For<IBlotterFilterPartialUpdateService>();
        private readonly IPublicCancellationToken _token = PublicCancellationToken.None;
        /// <summary>
        /// Holds the last request sent. Tests reset it to null to prove that no request follows.
        /// </summary>
        private IPartialUpdateFilterRequest _sent;

        public BlotterFilterTests()
        {
            _filterRepository.IsReady.Returns(true);
            _partialUpdate.IsReady.Returns(true);
            // Arg.Do records the request and the call reports success, but only for the shared
            // _token.
            _partialUpdate.UpdateFilterAsync(Arg.Do<IPartialUpdateFilterRequest>(r => _sent = r), _token).Returns(true);
        }

        private static ICIdTraderAccount Account(long login)
        {
            var account = Substitute.For<ICIdTraderAccount>();
            account.TraderLogin.Returns(login);
            return account;
        }

        /// <summary>
        /// Builds a filter where only the enabled and disabled account lists vary. All other
        /// members are fixed values.
        /// </summary>
        private static BlotterFilter Filter(ICIdTraderAccount[] enabled, ICIdTraderAccount[] disabled) =>
            new BlotterFilter(new[] { BlotterItemType.Unknown }, enabled, disabled, new[] { "tc" }, null, new[] { "EUR" }, null);

        [Fact]
        public void TranslatorKeepsNullMembersAndReplacesTheOthers()
        {
            var current = Filter(new[] { Account(1) }, new ICIdTraderAccount[0]);
            // The request sets only an empty alias list and a new asset list. Members left null
            // keep the current filter's objects by reference. A non-null member, even an empty
            // one, replaces the old value.
            var filter = new PartialUpdateRequestToBlotterFilterTranslator().ToFilter(
                new PartialUpdateFilterRequest(tradingCentralAliases: new string[0], assetNames: new[] { "USD" }), current);

            Assert.Same(current.EnabledAccounts, filter.EnabledAccounts);
            Assert.Same(current.ExcludedTypes, filter.ExcludedTypes);
            Assert.Empty(filter.TradingCentralAliases);
            Assert.Equal(new[] { "USD" }, filter.AssetNames);
        }

        [Fact]
        public async Task AccountsFollowTheLinkedAccounts()
        {
            // The linked accounts are a and c, while the filter enables a and disables b. The sent
            // request must enable a and c and disable nothing, because b is no longer linked.
            // AssetNames stays null because this service does not touch assets.
            ICIdTraderAccount a = Account(1), b = Account(2), c = Account(3);
            var accounts = Substitute.For<ILoginableLinkedAccountRepository>();
            accounts.IsReady.Returns(true);
            accounts.Accounts.Returns(new[] { a, c });
            _filterRepository.Filter.Returns(Filter(new[] { a }, new[] { b }));
            var service = new UpdateAccountsInBlotterFilterService(_filterRepository, accounts, null, _partialUpdate);

            Assert.True(await service.UpdateAccountsAsync(_token));
            Assert.Equal(new[] { a, c }, _sent.EnabledAccounts);
            Assert.Empty(_sent.DisabledAccounts);
            Assert.Null(_sent.AssetNames);

            _sent = null;
            // Here c and a are enabled in a different order and nothing is disabled. This already
            // matches the linked set, so no request may be sent, which also shows that order is
            // ignored.
            _filterRepository.Filter.Returns(Filter(new[] { c, a }, new ICIdTraderAccount[0]));
            Assert.True(await service.UpdateAccountsAsync(_token));
            Assert.Null(_sent);
        }

        [Fact]
        public void TheFeedHidesTheEventsOfAnAccountSwitchedOff()
        {
            ICIdTraderAccount demo = Account(1), live = Account(2);
            var filter = new BlotterFilter(null, new[] { demo }, new[] { live }, null, null, null, null);

            // A deposit for the enabled account is shown. The same deposit for the disabled
            // account is hidden.
            Assert.True(BlotterItemRepository.IsShown(new DepositBlotterItem(demo, 1, DateTime.UtcNow, 100m, null, 100m), filter));
            Assert.False(BlotterItemRepository.IsShown(new DepositBlotterItem(live, 2, DateTime.UtcNow, 100m, null, 100m), filter));
        }

        [Fact]
        public async Task SymbolsGiveKnownAliasesAndDistinctAssetNames()
        {
            // The first symbol has an empty second alias. Of the first-kind aliases, only
            // "tcEURUSD" is known to the alias repository.
            var symbols = new[] { Symbol("EUR", "USD", "tcEURUSD", ""), Symbol("GBP", "USD", "tcGBPUSD", "acGBPUSD") };
            var watchlists = Substitute.For<IAllWatchlistSymbolRepository>();
            watchlists.TryGetSymbolsAsync(_token).Returns(symbols);
            var aliases = Substitute.For<ILazySymbolAliasesRepository>();
            aliases.IsReady.Returns(true);
            var alias = Substitute.For<ISymbolAliases>();
            alias.TradingCentralAlias.Returns("tcEURUSD");
            alias.AutochartistAlias.Returns("acGBPUSD");
            // The single alias entry carries one known value of each kind. Symbol aliases not
            // found here, such as "tcGBPUSD", are left out of the request.
            aliases.Items.Returns(new[] { alias });
            var service = new UpdateSymbolsInBlotterFilterService(_filterRepository, _partialUpdate, watchlists, aliases);

            Assert.True(await service.UpdateSymbolsAsync(_token));
            // The aliases must be loaded exactly once before they are read.
            aliases.Received(1).LoadSymbolAliasesIfNeeded();
            Assert.Equal(new[] { "tcEURUSD" }, _sent.TradingCentralAliases);
            Assert.Equal(new[] { "acGBPUSD" }, _sent.AutochartistAliases);
            // The base and quote names are EUR, USD, GBP and USD. The array compare expects EUR,
            // GBP, USD, so the names are de-duplicated and sorted rather than kept in order of
            // first appearance.
            Assert.Equal(new[] { "EUR", "GBP", "USD" }, _sent.AssetNames);
            Assert.Null(_sent.EnabledAccounts);
        }

        [Fact]
        public async Task PartialUpdatesApplyOneAfterAnotherOnTheCurrentFilter()
        {
            IBlotterFilter stored = Filter(new ICIdTraderAccount[0], new ICIdTraderAccount[0]);
            // The Filter stub returns the latest stored value on every read, and UpdateFilterAsync
            // replaces it. This lets each update see what the previous one wrote.
            _filterRepository.Filter.Returns(_ => stored);
            _filterRepository.UpdateFilterAsync(Arg.Any<IBlotterFilter>(), _token)
                .Returns(c => { stored = c.Arg<IBlotterFilter>(); return true; });
            var service = new BlotterFilterPartialUpdateService(_filterRepository, new PartialUpdateRequestToBlotterFilterTranslator());

            // Both updates start before either is awaited. Both changes must survive, so the
            // second is applied on top of the first's result rather than on the same old snapshot.
            var first = service.UpdateFilterAsync(new PartialUpdateFilterRequest(assetNames: new[] { "GBP" }), _token);
            var second = service.UpdateFilterAsync(new PartialUpdateFilterRequest(tradingCentralAliases: new[] { "x" }), _token);
            Assert.True(await first);
            Assert.True(await second);
            Assert.Equal(new[] { "GBP" }, stored.AssetNames);
            Assert.Equal(new[] { "x" }, stored.TradingCentralAliases);
        }

        private static ISymbol Symbol(string baseName, string quoteName, string tradingCentral, string autochartist)
        {
            var symbol = Substitute.For<ISymbol>();
            symbol.BaseAsset.Name.Returns(baseName);
            symbol.QuoteAsset.Name.Returns(quoteName);
            symbol.TradingCentralAlias.Returns(tradingCentral);
            symbol.AutochartistAlias.Returns(autochartist);
            return symbol;
        }
    }
}
