using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// A table of open positions; the footer button closes every position of the table.
    /// </summary>
    public abstract class PositionsTabViewModelBase : ViewModelBase, IPositionsTabViewModel, ITitleProvider, IDisposable
    {
        private readonly UIThreadCollection<IPositionViewModel> _positions = new UIThreadCollection<IPositionViewModel>();
        private readonly MobileCommand _closePositionsCommand;

        protected PositionsTabViewModelBase(ILoadingStatusProvider loadingStatusProvider)
        {
            LoadingStatusViewModel = new LoadingStatusViewModel(loadingStatusProvider);
            _closePositionsCommand = new MobileCommand(CloseAll, () => _positions.Count > 0);
        }

        public string Title => "Positions";

        public IUIThreadCollection<IPositionViewModel> Positions => _positions;

        public IExpandableCollectionAdapter AggregatedPositions => null;

        public bool IsShowingPositionsTableView => true;

        public bool IsShowingAggregatedPositions => false;

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public IMobileCommand ClosePositionsCommand => _closePositionsCommand;

        public string ClosePositionsCommandText => _positions.Count > 1 ? $"Close all {_positions.Count} positions" : "Close position";

        public bool IsClosePositionsCommandVisible => _positions.Count > 0;

        public virtual void Dispose()
        {
            LoadingStatusViewModel.Dispose();
        }

        protected void SetPositions(IEnumerable<IPositionViewModel> positions)
        {
            foreach (IDisposable row in _positions.OfType<IDisposable>().ToArray())
            {
                row.Dispose();
            }

            _positions.Clear();
            foreach (IPositionViewModel position in positions)
            {
                _positions.Add(position);
            }

            RaisePropertyChanged(nameof(ClosePositionsCommandText));
            RaisePropertyChanged(nameof(IsClosePositionsCommandVisible));
            _closePositionsCommand.RaiseCanExecuteChanged();
        }

        private void CloseAll()
        {
            foreach (IPositionViewModel position in _positions.ToArray())
            {
                position.CloseSingleTapCommand.Execute(null);
            }
        }
    }
}
