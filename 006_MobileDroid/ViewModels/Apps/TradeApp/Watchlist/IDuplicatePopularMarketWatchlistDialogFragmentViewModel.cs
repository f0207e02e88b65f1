/*
 * What the duplicate watchlist dialog binds to: the editable name, its refusal reason, and cancel
 * and submit commands.
 */
using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IDuplicatePopularMarketWatchlistDialogFragmentViewModel : IDialogViewModel
    {
        string Name { get; set; }

        string Description { get; }

        IMobileCommand CancelCommand { get; }

        IMobileCommand SubmitCommand { get; }
    }
}
