using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <summary>
    /// An entry of the account selector.
    /// </summary>
    public interface IAccountSelectorItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }
    }
}
