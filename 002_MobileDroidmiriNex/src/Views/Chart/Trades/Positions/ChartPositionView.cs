/*
 * Stacks a position's stop loss, take profit and entry price views in one frame, with the entry
 * price view added last so it draws above the protection lines. Setting DataContext passes each
 * child its part of the position's view model.
 */
using Android.Content;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.ViewModels.Chart.Trades.Positions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions
{
    /// <summary>
    /// A position on the chart: its stop loss and take profit lines under its entry price line.
    /// </summary>
    public sealed class ChartPositionView : FrameLayout
    {
        private readonly ProtectionView _stopLossView;
        private readonly ProtectionView _takeProfitView;
        private readonly PositionEntryPriceView _entryPriceView;
        private IChartPositionViewModel _dataContext;

        public ChartPositionView(Context context) : base(context)
        {
            _stopLossView = new ProtectionView(context);
            _takeProfitView = new ProtectionView(context);
            _entryPriceView = new PositionEntryPriceView(context);
            AddView(_stopLossView);
            AddView(_takeProfitView);
            AddView(_entryPriceView);
        }

        public IChartPositionViewModel DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                _entryPriceView.DataContext = value?.EntryPriceViewModel;
                _stopLossView.DataContext = value?.StopLossViewModel;
                _takeProfitView.DataContext = value?.TakeProfitViewModel;
                // Visibility is recomputed only on each DataContext set. Gone removes a missing
                // protection's view from layout, and a null position clears all three children.
                _stopLossView.Visibility = value?.StopLossViewModel != null ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                _takeProfitView.Visibility = value?.TakeProfitViewModel != null ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
        }
    }
}
