using Common.Domain.Analytic;
using Common.Domain.Connection;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.Navigation;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class ActivateAccountTests
    {
        [Fact]
        public void NoOnTheRiskWarningOpensTheDemoAccountFormInPlaceOfTheScreen()
        {
            INavigationService navigation = NavigationSubstitute.Create();
            var viewModel = new ActivateAccountViewModel(navigation, Substitute.For<ICIdLoggedInUserService>(), Substitute.For<IAnalyticService>());

            viewModel.FinalSectionViewModel.DeclineWarningCommand.Execute();

            navigation.Received(1).Close(viewModel);
            navigation.Received(1).Navigate<CreateDemoAccountViewModel>();
        }
    }
}
