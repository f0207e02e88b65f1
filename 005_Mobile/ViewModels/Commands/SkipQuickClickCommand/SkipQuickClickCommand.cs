/*
 * Guards another command against repeated taps. Executability and its change notices pass through
 * from the wrapped command, while Execute drops calls that arrive within the minimal interval of
 * the last run. A stopwatch restarted on each run measures the gap. It is not running before the
 * first run, so the first call goes through whenever the wrapped command allows it. Dispose
 * detaches from the wrapped command.
 */
using System;
using System.Diagnostics;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    /// <summary>
    /// Runs the wrapped command, skipping an execution that comes sooner than the minimal interval
    /// after the last one that ran; executability and its changes are the wrapped command's.
    /// </summary>
    public sealed class SkipQuickClickCommand : IMobileCommand
    {
        private readonly TimeSpan _minimalInterval;
        private readonly Stopwatch _sinceLastExecution = new Stopwatch();
        private IMobileCommand _command;

        public SkipQuickClickCommand(IMobileCommand command, TimeSpan minimalInterval)
        {
            _command = command;
            _minimalInterval = minimalInterval;
            // The wrapped command must be non-null here; its change notices are raised again with
            // this wrapper as sender.
            _command.CanExecuteChanged += OnCanExecuteChanged;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute()
        {
            return _command != null && _command.CanExecute();
        }

        public void Execute()
        {
            if (!CanExecute() || (_sinceLastExecution.IsRunning && _sinceLastExecution.Elapsed < _minimalInterval))
            {
                return;
            }

            // Restarting before the call times the gap from the start of the last run. With a 500
            // ms interval, calls at 0, 300 and 600 ms run at 0 and 600.
            _sinceLastExecution.Restart();
            _command.Execute();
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
            if (_command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
                _command = null;
            }

            CanExecuteChanged = null;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            CanExecuteChanged?.Invoke(this, e);
        }
    }
}
