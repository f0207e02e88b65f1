using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
    /// <summary>
    /// The chart's sheet of the Trading Central target last selected on it.
    /// </summary>
    public sealed class TradingCentralChartTargetSheetViewModel : ViewModelBase, ITradingCentralChartTargetSheetViewModel
    {
        private ITargetActionSheetContentViewModel _content;

        public ITargetActionSheetContentViewModel TargetActionSheetContentViewModel
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }
    }
}
