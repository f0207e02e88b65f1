// Stand-in for MvvmCross: raises PropertyChanged, on the UI thread when the settings ask for it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Core.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool ShouldAlwaysRaiseInpcOnUserInterfaceThread { get; set; } = MvxSingletonCache.Settings?.AlwaysRaiseInpcOnUserInterfaceThread ?? false;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var args = new PropertyChangedEventArgs(propertyName);
            IMvxMainThreadDispatcher dispatcher = MvxMainThreadDispatcher.Instance;
            if (ShouldAlwaysRaiseInpcOnUserInterfaceThread && dispatcher != null)
            {
                dispatcher.RequestMainThreadAction(() => PropertyChanged?.Invoke(this, args));
                return;
            }

            PropertyChanged?.Invoke(this, args);
        }

        public void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
