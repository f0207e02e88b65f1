/*
 * Wraps an action and an optional condition as a command usable through the app's parameterless
 * calls and through ICommand, whose parameter is ignored. Execute runs the action only when
 * CanExecute holds. After Dispose the action is gone, so the command reports false and does
 * nothing.
 */
using System;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// A command over an action and an optional condition; views re-read the condition on
    /// <see cref="CanExecuteChanged"/>.
    /// </summary>
    public sealed class MobileCommand : IMobileCommand
    {
        private readonly Func<bool> _canExecute;
        private Action _execute;

        public MobileCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute()
        {
            // Without a condition the command can run as long as it has not been disposed.
            return _execute != null && (_canExecute == null || _canExecute());
        }

        public void Execute()
        {
            if (CanExecute())
            {
                _execute();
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
            _execute = null;
            CanExecuteChanged = null;
        }
    }
}
