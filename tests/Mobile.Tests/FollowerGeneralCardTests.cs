using System;
using System.Collections.Generic;
using Common.Domain.Analytic;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class FollowerGeneralCardTests
    {
        [Fact]
        public void TheEquitysCurrencyShowsOnceTheParentAccountsAreLoadedAfterTheCardWasMade()
        {
            var follower = Substitute.For<IFollower>();
            follower.StrategyProvider.Returns(Substitute.For<IStrategyProvider>());
            var account = Substitute.For<ICIdTraderAccount>();
            account.DepositCurrency.Returns("USD");
            var parents = Substitute.For<IParentAccountsRepository>();
            parents.FindParentAccount(follower).Returns((ICIdTraderAccount)null);
            var services = new FollowerFundsServices(Substitute.For<INavigationService>(), Substitute.For<IDialogService>(), parents,
                Substitute.For<IFollowerEquityValueSourceFactory>(), Substitute.For<IFollowerFundsManagementService>(), Substitute.For<ICopyingManagementService>(),
                Substitute.For<ISetEquityStopLossService>(), new FollowerStatusTracker(Substitute.For<ICopyingManagementEventSource>(), Substitute.For<IFollowerRepository>()),
                Substitute.For<IAnalyticService>());
            var card = new FollowerGeneralCardViewModel(follower, services);
            Assert.Null(card.FollowerDepositCurrency);
            var changed = new List<string>();
            card.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            parents.FindParentAccount(follower).Returns(account);
            parents.AccountUpdated += Raise.Event<Action>();

            Assert.Equal("USD", card.FollowerDepositCurrency);
            Assert.Contains(nameof(card.FollowerDepositCurrency), changed);
        }
    }
}
