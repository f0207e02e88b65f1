/*
 * Builds the investment picker dialog from a list of followers, once, in the constructor. Each
 * follower is paired with its parent account, grouped by broker name, and turned into a row whose
 * command closes the dialog and opens that copying's details. Cancel only closes the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <summary>
    /// Picks one of the user's copyings of a strategy, under their brokers, and opens it.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SelectInvestmentDialogFragmentViewModel))]
    public sealed class SelectInvestmentDialogFragmentViewModel : ViewModelBase, ISelectInvestmentDialogFragmentViewModel
    {
        public SelectInvestmentDialogFragmentViewModel(
            IReadOnlyList<IFollower> followers,
            IParentAccountsRepository parentAccountsRepository,
            INavigationService navigationService,
            CopyingNavigator navigator)
        {
            CancelCommand = new MobileCommand(() => navigationService.Close(this));
            // Followers whose parent account the repository cannot find are dropped, so there may
            // be fewer rows than followers or none at all. Groups come in the order in which each
            // broker first appears, and rows keep the order of the followers.
            Brokers = followers
                .Select(f => (Follower: f, Parent: parentAccountsRepository.FindParentAccount(f)))
                .Where(p => p.Parent != null)
                .GroupBy(p => p.Parent.BrokerName)
                .Select(g => (ISelectInvestmentBrokerViewModel)new SelectInvestmentBrokerViewModel(g.Key, g
                    .Select(p => (ISelectInvestmentAccountViewModel)new SelectInvestmentAccountViewModel(
                        new ParentAccountViewModel(p.Parent),
                        $"{MobileStrings.CopyTradingAccount}: {p.Follower.TraderLogin}",
                        new MobileCommand(() => Open(p.Follower, navigationService, navigator))))
                    .ToList()))
                .ToList();
        }

        public string AnalyticScreenId => "CopySelectInvestment";

        public IReadOnlyList<ISelectInvestmentBrokerViewModel> Brokers { get; }

        public IMobileCommand CancelCommand { get; }

        /// <summary>
        /// Each row's command captures its own follower, so tapping a row always opens the follower
        /// of that row.
        /// </summary>
        private void Open(IFollower follower, INavigationService navigationService, CopyingNavigator navigator)
        {
            navigationService.Close(this);
            navigator.ShowDetails(follower);
        }
    }
}
