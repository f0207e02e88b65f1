/*
 * Copies the titles given at construction into an observable collection, which the view binds to
 * and which can change later.
 */
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public sealed class PanelTitleCollectionViewModel : IPanelTitleCollectionViewModel
    {
        public PanelTitleCollectionViewModel(params IPanelTitleViewModel[] titles)
        {
            Titles = new ObservableCollection<IPanelTitleViewModel>(titles);
        }

        public ObservableCollection<IPanelTitleViewModel> Titles { get; }
    }
}
