using System.ComponentModel;
using Common.Domain.Services.App;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// The bottom navigation between the apps: which are offered and which is open.
    /// </summary>
    public interface IBottomMenuViewModel : INotifyPropertyChanged
    {
        bool IsBlotterVisible { get; }

        bool IsChatVisible { get; }

        bool IsCopyVisible { get; }

        bool IsFundsManagementVisible { get; }

        /// <summary>The app the user picked in the bottom menu.</summary>
        AppKind SelectedBottomMenuItem { get; set; }

        IUnreadMessageCountViewModel ChatWithBrokerUnreadMessageCountViewModel { get; }
    }
}
