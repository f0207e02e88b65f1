using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// One editable setting of a drawing, shown as a row of the drawing's settings.
    /// </summary>
    public abstract class DrawingParameterViewModel : ViewModelBase, IMainThreadChartColorsViewModelProvider
    {
        protected DrawingParameterViewModel(string name, IChartColorsViewModel mainThreadChartColorsViewModel)
        {
            Name = name;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        public string Name { get; }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
