using System.ComponentModel;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Apps;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// An event of the blotter feed: its kind, title and the time it happened.
    /// </summary>
    public interface IBlotterItemViewModel : INotifyPropertyChanged
    {
        BlotterItemType ItemType { get; }

        string Title { get; }

        ValueViewModel<string> TimeViewModel { get; }
    }
}
