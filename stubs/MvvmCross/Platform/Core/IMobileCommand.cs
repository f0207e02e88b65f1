// Stand-in for the MvvmCross fork the app uses: a disposable command with parameterless CanExecute/Execute.
using System;
using System.Windows.Input;

namespace MvvmCross.Platform.Core
{
    public interface IMobileCommand : ICommand, IDisposable
    {
        bool CanExecute();

        void Execute();
    }
}
