/*
 * Runs asynchronous work from the UI as a command. It refuses to start while a previous run is
 * unfinished, after Dispose, or when its condition is false. Each change of the running state
 * raises CanExecuteChanged so bound controls update, and failures are logged as warnings instead
 * of thrown.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Commands.Async
{
    /// <summary>
    /// A command over asynchronous work: it cannot run again until the work has ended, and a
    /// failure of the work is logged.
    /// </summary>
    public sealed class AsyncCommand : IMobileCommand
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AsyncCommand));

        private readonly Func<bool> _canExecute;
        private Func<Task> _execute;

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool IsRunning { get; private set; }

        public bool CanExecute()
        {
            return _execute != null && !IsRunning && (_canExecute == null || _canExecute());
        }

        /// <summary>
        /// Being async void, the call returns to the caller at the first await, and the caller
        /// cannot observe the work's exceptions, so they are caught here.
        /// </summary>
        public async void Execute()
        {
            if (!CanExecute())
            {
                return;
            }

            // Set before the await, so a second tap during the work is rejected by CanExecute.
            SetRunning(true);
            try
            {
                await _execute();
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, "Command failed");
            }
            finally
            {
                // Runs after success and failure alike, so the command becomes available again.
                SetRunning(false);
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool System.Windows.Input.ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        void System.Windows.Input.ICommand.Execute(object parameter)
        {
            Execute();
        }

        public void Dispose()
        {
            // With the work set to null, CanExecute stays false from now on, and all handlers are
            // dropped.
            _execute = null;
            CanExecuteChanged = null;
        }

        private void SetRunning(bool isRunning)
        {
            IsRunning = isRunning;
            RaiseCanExecuteChanged();
        }
    }
}
