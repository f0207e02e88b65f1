using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// The chart's sheet of the BBSP target last selected on it.
    /// </summary>
    public sealed class BbspTargetChartSheetViewModel<T> : ViewModelBase, IBbspTargetChartSheetViewModel<T>
    {
        private T _content;

        public T ContentViewModel
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }
    }
}
