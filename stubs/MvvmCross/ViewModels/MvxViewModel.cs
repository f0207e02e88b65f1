// Stand-in for MvvmCross: base view model; lifecycle hooks for subclasses, Initialize runs once.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        private Task _initializeTask;

        public virtual void ViewCreated()
        {
        }

        public virtual void ViewAppearing()
        {
        }

        public virtual void ViewAppeared()
        {
        }

        public virtual void ViewDisappearing()
        {
        }

        public virtual void ViewDisappeared()
        {
        }

        public virtual void ViewDestroy(bool viewFinishing = true)
        {
        }

        public virtual void Prepare()
        {
        }

        Task IMvxViewModel.Initialize()
        {
            return _initializeTask ?? (_initializeTask = Initialize());
        }

        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }
    }
}
