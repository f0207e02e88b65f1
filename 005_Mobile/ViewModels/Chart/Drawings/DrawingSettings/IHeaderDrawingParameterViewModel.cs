/*
 * Contract for a row that exposes only a name and colours.
 */
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public interface IHeaderDrawingParameterViewModel : IMainThreadChartColorsViewModelProvider
    {
        string Name { get; }
    }
}
