/*
 * Declares one selectable copying row: the parent account it runs under, a caption naming the
 * copying's trading account, and the command that opens it.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <summary>
    /// A copying the user can pick.
    /// </summary>
    public interface ISelectInvestmentAccountViewModel : INotifyPropertyChanged
    {
        IParentAccountViewModel AccountViewModel { get; }

        string CopyTradingAccountText { get; }

        IMobileCommand ClickCommand { get; }
    }
}
