using System;

namespace Mobile.ViewModels.Services.Navigation
{
    public interface ITopViewModelService
    {
        /// <summary>
        /// The view model of the screen the user sees (of a tabbed screen, its selected tab); null before the first navigation.
        /// </summary>
        object CurrentTabViewModel { get; }

        /// <summary>Raised on the UI thread when another screen comes to the top or the top screen selects another tab.</summary>
        event Action CurrentTabViewModelChanged;
    }
}
