/*
 * Declares a broker group in the investment picker: its title and the copying rows under it, in
 * list order.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <summary>
    /// The copyings of one broker.
    /// </summary>
    public interface ISelectInvestmentBrokerViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IReadOnlyList<ISelectInvestmentAccountViewModel> Accounts { get; }
    }
}
