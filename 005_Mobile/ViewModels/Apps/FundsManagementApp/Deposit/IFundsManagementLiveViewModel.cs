/*
 * Exposes the live funds page address, which stays null until loaded.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IFundsManagementLiveViewModel : INotifyPropertyChanged
    {
        ValueViewModel<string> FundsManagementUrlViewModel { get; }
    }
}
