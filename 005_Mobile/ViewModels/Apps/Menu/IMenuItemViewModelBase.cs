using System.ComponentModel;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// An entry of the side menu.
    /// </summary>
    public interface IMenuItemViewModelBase : INotifyPropertyChanged
    {
        string Title { get; }

        IMobileCommand Command { get; }

        MenuIconType? MenuIconType { get; }

        MenuAdditionalIconType? MenuAdditionalIconType { get; }

        /// <summary>True for entries such as signing out, drawn in the danger colour.</summary>
        bool IsDangerousAction { get; }

        /// <summary>True while the entry needs the user's attention.</summary>
        bool HasAccent { get; }
    }
}
