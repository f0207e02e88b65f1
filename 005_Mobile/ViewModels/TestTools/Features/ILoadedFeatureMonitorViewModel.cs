/*
 * Lists the loaded features, each with the names of its exported types, for a navigable test
 * screen.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.Features
{
    public interface ILoadedFeatureMonitorViewModel : INavigatableViewModel
    {
        IReadOnlyList<LoadedFeatureViewModel> Items { get; }
    }
}
