using System.ComponentModel;
using Mobile.Infrastructure.Analytic;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model that is shown as a screen of the back stack.
    /// </summary>
    public interface INavigatableViewModel : INotifyPropertyChanged, IAnalyticIdProvider
    {
    }
}
