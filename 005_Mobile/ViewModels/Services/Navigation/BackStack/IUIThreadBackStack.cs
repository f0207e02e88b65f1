using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The back stack as the UI thread sees it, bottom first.
    /// </summary>
    public interface IUIThreadBackStack
    {
        IReadOnlyList<IBackStackItem> BackStack { get; }

        /// <summary>The view of the top item; null while no screen container is attached.</summary>
        IBackStackView TopView { get; }
    }
}
