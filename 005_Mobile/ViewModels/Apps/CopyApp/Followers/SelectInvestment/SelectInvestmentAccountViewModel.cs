/*
 * Holds one copying row of the investment picker. All three values are set once in the constructor
 * and never change afterwards, so the row only passes them on to the view.
 */
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    public sealed class SelectInvestmentAccountViewModel : ViewModelBase, ISelectInvestmentAccountViewModel
    {
        public SelectInvestmentAccountViewModel(IParentAccountViewModel accountViewModel, string copyTradingAccountText, IMobileCommand clickCommand)
        {
            AccountViewModel = accountViewModel;
            CopyTradingAccountText = copyTradingAccountText;
            ClickCommand = clickCommand;
        }

        public IParentAccountViewModel AccountViewModel { get; }

        public string CopyTradingAccountText { get; }

        public IMobileCommand ClickCommand { get; }
    }
}
