/*
 * Shows a tab's list of pending orders and cancels them all after one confirmation. Subclasses
 * decide which orders appear and pass fresh rows to SetItems whenever the source data changes.
 * SetItems does its work on the UI thread: it disposes and replaces the rows, then updates the
 * "cancel all" visibility and the command's enabled state. CancelAll works on a snapshot of the
 * rows taken before the dialog opens. It runs each row's own double-tap cancel command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// A list of pending orders; "cancel all" cancels every order of the list.
    /// </summary>
    public abstract class OrdersTabViewModelBase : ViewModelBase, IOrdersTabViewModel, ITitleProvider, IDisposable
    {
        /// <summary>
        /// The rows the view binds to. Only the UI-thread work queued by SetItems changes this
        /// list, and every count check in this class reads it.
        /// </summary>
        private readonly UIThreadCollection<IOrderViewModel> _items = new UIThreadCollection<IOrderViewModel>();
        private readonly MobileCommand _cancelAllCommand;

        private readonly TradeServices _services;

        protected OrdersTabViewModelBase(TradeServices services)
        {
            _services = services;
            LoadingStatusViewModel = new LoadingStatusViewModel(services);
            // Cancel all can run with a single order in the list. The button's visibility below
            // needs at least two.
            _cancelAllCommand = new MobileCommand(CancelAll, () => _items.Count > 0);
        }

        public string Title => "Orders";

        public IUIThreadCollection<IOrderViewModel> Items => _items;

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public IMobileCommand CancelAllCommand => _cancelAllCommand;

        /// <summary>
        /// Visible only with two or more orders, so a list of one shows no "cancel all". With 1
        /// order this is false while the command can still execute.
        /// </summary>
        public bool IsCancelAllVisible => _items.Count > 1;

        public virtual void Dispose()
        {
            LoadingStatusViewModel.Dispose();
        }

        /// <summary>
        /// Rows that this method removes are disposed here, so callers hand over ownership of each
        /// new row. The items sequence is read later on the UI thread, not during this call.
        /// </summary>
        protected void SetItems(IEnumerable<IOrderViewModel> items)
        {
            // The trading changes on the quotes' thread; the list and its rows change on the UI thread.
            _services.UIThreadDispatcher.ExecuteAsync(() =>
            {
                // Copied to an array before disposing, so the loop never enumerates the list that
                // Clear then empties.
                foreach (IDisposable row in _items.OfType<IDisposable>().ToArray())
                {
                    row.Dispose();
                }

                _items.Clear();
                // A lazy sequence from the caller is evaluated here, at dispatch time on the UI
                // thread.
                foreach (IOrderViewModel item in items)
                {
                    _items.Add(item);
                }

                // Both notices come after the list is rebuilt, so the visibility and CanExecute
                // bindings read the new count.
                RaisePropertyChanged(nameof(IsCancelAllVisible));
                _cancelAllCommand.RaiseCanExecuteChanged();
            }, DispatcherPriority.Auto);
        }

        /// <summary>
        /// Asks once, then cancels every order of the list.
        /// </summary>
        private async void CancelAll()
        {
            // The snapshot fixes both the number in the prompt and the orders to cancel. A refresh
            // while the dialog is open changes neither.
            IOrderViewModel[] items = _items.ToArray();
            DialogResult<bool> answer = await _services.DialogService.ShowConfirmationAsync(
                Title, $"Cancel all {items.Length} orders?", "Cancel orders", "Keep", PublicCancellationToken.None);
            // A failed or dismissed dialog counts as "Keep", and nothing is cancelled.
            if (!answer.IsSuccess || !answer.Value)
            {
                return;
            }

            // Each row is cancelled through its own command, in list order, and no task is
            // awaited.
            foreach (IOrderViewModel item in items)
            {
                item.CancelOrderDoubleTapCommand.Execute(null);
            }
        }
    }
}
