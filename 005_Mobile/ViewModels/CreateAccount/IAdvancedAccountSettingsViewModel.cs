/*
 * Contract for the advanced account settings a form binds to; leverage and arrangement are typed
 * object for pickers, and IsExpanded has no setter here, so the view changes it through
 * ToggleIsExpandedCommand.
 */
using System.Collections;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount
{
    public interface IAdvancedAccountSettingsViewModel : INotifyPropertyChanged
    {
        bool IsAccountArrangementTypeVisible { get; }

        bool IsSwapFree { get; set; }

        bool IsSwapFreeEnabled { get; }

        bool IsExpanded { get; }

        IMobileCommand ToggleIsExpandedCommand { get; }

        IEnumerable Leverages { get; }

        object Leverage { get; set; }

        IEnumerable AccountArrangements { get; }

        object SelectedAccountArrangementType { get; set; }
    }
}
