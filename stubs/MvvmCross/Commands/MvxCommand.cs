// Stand-in for MvvmCross: a command running a delegate, optionally guarded by canExecute.
using System;

namespace MvvmCross.Commands
{
    public class MvxCommand : IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// This stub holds handlers strongly, whereas MvvmCross holds CanExecuteChanged handlers
        /// weakly by default.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute() => _canExecute == null || _canExecute();

        public bool CanExecute(object parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute())
            {
                _execute();
            }
        }

        public void Execute(object parameter) => Execute();

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
