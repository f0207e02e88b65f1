using System.ComponentModel;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// How many chat messages the user has not read yet.
    /// </summary>
    public interface IUnreadMessageCountViewModel : INotifyPropertyChanged
    {
        int Value { get; }
    }
}
