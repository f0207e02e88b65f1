/*
 * Holds one broker group of the investment picker: a fixed title and the list of rows it was
 * given, stored as that same list.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    public sealed class SelectInvestmentBrokerViewModel : ViewModelBase, ISelectInvestmentBrokerViewModel
    {
        public SelectInvestmentBrokerViewModel(string title, IReadOnlyList<ISelectInvestmentAccountViewModel> accounts)
        {
            Title = title;
            Accounts = accounts;
        }

        public string Title { get; }

        public IReadOnlyList<ISelectInvestmentAccountViewModel> Accounts { get; }
    }
}
