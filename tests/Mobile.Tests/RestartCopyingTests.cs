/*
 * Builds a RestartCopyingViewModel from substitutes: a strategy with a minimum investment of 100,
 * one parent account with a balance of 5000, and a validator that always allows copying. With
 * every other check passing, the restart command can only be gated by how the entered Amount
 * compares with the strategy's minimum. The test walks through three cases: no amount entered, an
 * amount below the minimum, and an amount exactly at the minimum.
 */
using Common.Domain.Analytic;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class RestartCopyingTests
    {
        [Fact]
        public void AnAmountBelowTheStrategysMinimumInvestmentDoesNotRestartTheCopying()
        {
            var strategy = Substitute.For<IStrategyProvider>();
            strategy.MinInvestment.Returns(100m);
            var follower = Substitute.For<IFollower>();
            follower.StrategyProvider.Returns(strategy);
            var account = Substitute.For<ICIdTraderAccount>();
            // A balance of 5000 is well above any amount used here, so the funds available never
            // block the restart.
            account.Balance.Returns(5000m);
            var parents = Substitute.For<IParentAccountsRepository>();
            parents.Accounts.Returns(new[] { account });
            // The follower's parent account is the only account in the repository.
            parents.FindParentAccount(follower).Returns(account);
            var validator = Substitute.For<ICanRestartCopyValidator>();
            // The validator always allows copying, so only the amount rule can disable the
            // command.
            validator.CanStartCopy.Returns(true);
            var validatorFactory = Substitute.For<IFactory<IFollower, ISelectedAccountProvider, ICanRestartCopyValidator>>();
            // Matched for any account provider, because the test never gets hold of the provider
            // the view model passes in.
            validatorFactory.Create(follower, Arg.Any<ISelectedAccountProvider>()).Returns(validator);
            var services = new FollowerFundsServices(Substitute.For<INavigationService>(), Substitute.For<IDialogService>(), parents,
                Substitute.For<IFollowerEquityValueSourceFactory>(), Substitute.For<IFollowerFundsManagementService>(), Substitute.For<ICopyingManagementService>(),
                Substitute.For<ISetEquityStopLossService>(), new FollowerStatusTracker(Substitute.For<ICopyingManagementEventSource>(), Substitute.For<IFollowerRepository>()),
                Substitute.For<IAnalyticService>());
            var viewModel = new RestartCopyingViewModel(follower, services, validatorFactory);

            // Before an amount is entered, the command is disabled.
            Assert.False(viewModel.RestartCopyingCommand.CanExecute());
            viewModel.Amount = 50;
            Assert.False(viewModel.RestartCopyingCommand.CanExecute());
            // An amount of 50 is below the minimum of 100, so the error for Amount names the
            // minimum.
            Assert.StartsWith("Minimum investment: 100", viewModel.Errors[nameof(viewModel.Amount)]);

            // An amount of 100 equals the minimum and is accepted, so the bound is inclusive; the
            // error for Amount is cleared.
            viewModel.Amount = 100;
            Assert.True(viewModel.RestartCopyingCommand.CanExecute());
            Assert.Null(viewModel.Errors[nameof(viewModel.Amount)]);
        }
    }
}
