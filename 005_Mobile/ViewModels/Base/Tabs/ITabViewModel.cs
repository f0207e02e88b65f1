using System.ComponentModel;

namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// The view model of one tab of a tabbed screen.
    /// </summary>
    public interface ITabViewModel : INotifyPropertyChanged, ITitleProvider
    {
    }
}
