using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The platform's screen container, driven on the UI thread.
    /// </summary>
    public interface IBackStackViewsManagerAdapter
    {
        /// <summary>The view that is, or is about to be, on top.</summary>
        IBackStackView ProspectiveTop { get; }

        IEnumerable<IBackStackView> BackStackViews { get; }

        IEnumerable<object> AllViews { get; }

        void AddAsync(IBackStackView view);

        void ShowAsync(IBackStackView view);

        void RemoveAsync(IBackStackView backStackView);
    }
}
