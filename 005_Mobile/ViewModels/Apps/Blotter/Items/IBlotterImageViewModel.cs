using System.ComponentModel;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// A picture of a feed item, empty until it is loaded.
    /// </summary>
    public interface IBlotterImageViewModel : INotifyPropertyChanged
    {
        byte[] Image { get; }
    }
}
