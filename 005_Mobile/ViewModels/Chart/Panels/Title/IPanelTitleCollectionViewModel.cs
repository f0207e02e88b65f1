/*
 * Exposes a panel's titles as an observable collection for binding.
 */
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelTitleCollectionViewModel
    {
        ObservableCollection<IPanelTitleViewModel> Titles { get; }
    }
}
