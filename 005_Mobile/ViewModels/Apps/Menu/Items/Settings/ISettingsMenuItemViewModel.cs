using System.ComponentModel;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Settings
{
    /// <summary>
    /// The settings entry of the side menu, with the flag of the interface language.
    /// </summary>
    public interface ISettingsMenuItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IMobileCommand Command { get; }

        MenuIconType? MenuIconType { get; }

        /// <summary>The interface language's culture name, e.g. "en-US".</summary>
        string CultureName { get; }
    }
}
