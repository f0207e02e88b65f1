using System.ComponentModel;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model a view binds to.
    /// </summary>
    public interface IViewModel : INotifyPropertyChanged
    {

    }
}
