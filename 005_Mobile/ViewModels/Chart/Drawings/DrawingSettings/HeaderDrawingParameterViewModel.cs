/*
 * A row that carries only a name and colours, exposed through the header interface.
 */
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class HeaderDrawingParameterViewModel : DrawingParameterViewModel, IHeaderDrawingParameterViewModel
    {
        public HeaderDrawingParameterViewModel(string name, IChartColorsViewModel colors) : base(name, colors)
        {
        }
    }
}
