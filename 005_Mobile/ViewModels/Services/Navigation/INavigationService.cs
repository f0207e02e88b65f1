using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Moves between screens; called on the main thread.
    /// </summary>
    public interface INavigationService
    {
        void Navigate<TViewModel>() where TViewModel : class, INavigatableViewModel;

        /// <summary>Shows an already created view model; its type picks the screen.</summary>
        void Navigate(INavigatableViewModel viewModel);

        /// <summary>Creates the view model on the main thread, where view models live, and shows it.</summary>
        void Navigate(Func<INavigatableViewModel> createViewModel);

        /// <summary>Closes every open screen and shows the given one.</summary>
        void NavigateAsRoot<TViewModel>() where TViewModel : class, INavigatableViewModel;

        /// <summary>Closes every open screen and shows the given one, its view model prepared by the action before it shows.</summary>
        void NavigateAsRoot<TViewModel>(Action<TViewModel> prepare) where TViewModel : class, INavigatableViewModel;

        /// <summary>Closes the screen of the view model, wherever it is in the stack.</summary>
        void Close(INavigatableViewModel viewModel);

        /// <summary>Closes the top screen; false when it is the last one.</summary>
        bool GoBack();
    }
}
