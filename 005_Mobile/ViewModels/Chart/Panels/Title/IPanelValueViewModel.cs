using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelValueViewModel : INotifyPropertyChanged
    {
        string DisplayValue { get; }

        bool IsVisible { get; }
    }
}
