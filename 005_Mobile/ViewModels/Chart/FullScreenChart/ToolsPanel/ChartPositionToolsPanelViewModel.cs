using Common.Domain.Trading;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The tools of the position selected on the chart: edit opens the position's screen, double opens another position of
    /// its side and size, reverse turns it to the other side, close closes it (after asking; at once on a double tap).
    /// </summary>
    public sealed class ChartPositionToolsPanelViewModel : ViewModelBase, IChartPositionToolsPanelViewModel
    {
        private readonly MobileCommand[] _commands;
        private TradePosition _position;

        public ChartPositionToolsPanelViewModel(IChartColorsViewModel colorsViewModel, TradeServices tradeServices)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _commands = new[]
            {
                new MobileCommand(() => tradeServices.ShowPosition(_position), HasPosition),
                new MobileCommand(() => tradeServices.Double(_position), HasPosition),
                new MobileCommand(() => tradeServices.Reverse(_position), HasPosition),
                new MobileCommand(() => _ = tradeServices.ClosePositionAsync(_position, false), HasPosition),
                new MobileCommand(() => _ = tradeServices.ClosePositionAsync(_position, true), HasPosition)
            };
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public TradePosition Position
        {
            get => _position;
            set
            {
                _position = value;
                foreach (var command in _commands)
                {
                    command.RaiseCanExecuteChanged();
                }
            }
        }

        public IMobileCommand EditCommand => _commands[0];

        public IMobileCommand DoubleCommand => _commands[1];

        public IMobileCommand ReverseCommand => _commands[2];

        public IMobileCommand CloseSingleTapCommand => _commands[3];

        public IMobileCommand CloseDoubleTapCommand => _commands[4];

        private bool HasPosition()
        {
            return _position != null;
        }
    }
}
