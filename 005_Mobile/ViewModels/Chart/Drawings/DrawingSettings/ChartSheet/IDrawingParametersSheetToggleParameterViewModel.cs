/*
 * Sheet parameter contract that adds a checked state.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingParametersSheetToggleParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        bool ParameterChecked { get; }
    }
}
