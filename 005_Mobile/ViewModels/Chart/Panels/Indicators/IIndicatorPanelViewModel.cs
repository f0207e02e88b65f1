/*
 * A separate panel for an indicator, which like the main panel carries its own titles.
 */
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Title;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorPanelViewModel : IPanelViewModel
    {
        IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }
    }
}
