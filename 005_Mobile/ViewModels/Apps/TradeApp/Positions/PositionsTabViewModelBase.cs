using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// A table of open positions; the footer button closes the position, or picks which of several to close.
    /// </summary>
    public abstract class PositionsTabViewModelBase : ViewModelBase, IPositionsTabViewModel, ITitleProvider, IDisposable
    {
        private readonly UIThreadCollection<IPositionViewModel> _positions = new UIThreadCollection<IPositionViewModel>();
        private readonly MobileCommand _closePositionsCommand;

        private readonly TradeServices _services;

        protected PositionsTabViewModelBase(TradeServices services)
        {
            _services = services;
            LoadingStatusViewModel = new LoadingStatusViewModel(services);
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
            // The trading changes on the quotes' thread; the list and its rows change on the UI thread.
            _services.UIThreadDispatcher.ExecuteAsync(() =>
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
            }, DispatcherPriority.Auto);
        }

        /// <summary>
        /// One position closes (after asking); several open the screen that picks which of them to close.
        /// </summary>
        private void CloseAll()
        {
            if (_positions.Count == 1)
            {
                _positions[0].CloseSingleTapCommand.Execute(null);
            }
            else
            {
                _services.NavigationService.Navigate(() => CreateClosePositionsViewModel(_positions.ToArray(), _services.NavigationService));
            }
        }

        /// <summary>
        /// The screen that picks which of several positions to close: by side, result and symbol.
        /// </summary>
        protected virtual INavigatableViewModel CreateClosePositionsViewModel(IReadOnlyList<IPositionViewModel> positions, INavigationService navigationService)
        {
            return new CloseFilteredPositions.ExtendedCloseFilteredPositionsViewModel(positions, navigationService);
        }
    }
}
