/*
 * Identifies one back stack entry by its type and a unique Id, and announces when its view model
 * is set.
 */
using System;
using System.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    public sealed class BackStackItem : IBackStackItem
    {
        private static int _lastId;

        public BackStackItem(Type viewModelType)
        {
            ViewModelType = viewModelType;
            // One static counter serves all types, so the third item ever made ends in #3 whatever
            // its type.
            Id = $"{viewModelType.Name}#{Interlocked.Increment(ref _lastId)}";
        }

        public event Action ViewModelCreated;

        public string Id { get; }

        public Type ViewModelType { get; }

        public INavigatableViewModel ViewModel { get; private set; }

        public void SetViewModel(INavigatableViewModel viewModel)
        {
            ViewModel = viewModel;
            // Fires after the assignment, so handlers see the new view model.
            ViewModelCreated?.Invoke();
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
