/*
 * Declares what the account picker binds to: whether to show it, the selected account's broker
 * title and details, the mixed list of headers and accounts, the two-way selected account, and the
 * info tooltip command.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    /// <summary>
    /// The parent account a copying is funded from.
    /// </summary>
    public interface IAccountSelectorViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        string BrokerTitle { get; }

        string BrokerDetails { get; }

        IReadOnlyList<IAccountSelectorItemViewModel> AccountSelectorItems { get; }

        IParentAccountSelectorItemViewModel SelectedAccount { get; set; }

        IMobileCommand InfoTooltipCommand { get; }
    }
}
