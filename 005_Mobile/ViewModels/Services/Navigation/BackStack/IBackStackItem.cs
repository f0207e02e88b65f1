using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// One screen of the back stack; its view model is created on the main thread after the item.
    /// </summary>
    public interface IBackStackItem
    {
        string Id { get; }

        Type ViewModelType { get; }

        /// <summary>Null until <see cref="ViewModelCreated"/> was raised.</summary>
        INavigatableViewModel ViewModel { get; }

        /// <summary>Raised on the main thread.</summary>
        event Action ViewModelCreated;
    }
}
