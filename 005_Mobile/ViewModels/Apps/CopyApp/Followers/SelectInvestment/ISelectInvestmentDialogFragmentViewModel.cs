using System.Collections.Generic;
using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <summary>
    /// Picks which of the user's copyings of a strategy to open.
    /// </summary>
    public interface ISelectInvestmentDialogFragmentViewModel : IDialogViewModel
    {
        IReadOnlyList<ISelectInvestmentBrokerViewModel> Brokers { get; }

        IMobileCommand CancelCommand { get; }
    }
}
