/*
 * Supplies a ViewPager2 adapter with fragments for tabs arranged for circular paging. With two or
 * more tabs, the page list is the last tab, then every tab in order, then the first tab.
 * SetTabViewModels rebuilds this list. It reuses the fragment info of any view model already
 * present and otherwise creates one whose id comes from the view model's type. The adapter then
 * reads the item count, ids and newly created fragments by page position from the stored array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public class ViewPager2CircularNavigationFragmentsProvider
    {
        private readonly MainActivityFragmentActivator _fragmentActivator;
        private CircularTabFragmentInfo[] _circularTabFragmentInfos = Array.Empty<CircularTabFragmentInfo>();

        public ViewPager2CircularNavigationFragmentsProvider(MainActivity mainActivity)
        {
            // The data-context bundle service is resolved from the global resolver and given to
            // the one fragment activator that every fragment info shares.
            var bundleService = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IDataContextBundleService>();

            _fragmentActivator = new MainActivityFragmentActivator(mainActivity, bundleService);
        }

        public int ViewPager2AdapterItemCountForCircularNavigation => _circularTabFragmentInfos.Length;
 
        public void SetTabViewModels(IUIThreadCollection<ITabViewModel> tabViewModels)
        {
            // A copy is passed on because matching sets the entries it takes to null. The stored
            // array is replaced afterwards.
            var oldFragmentsInfos = new CircularTabFragmentInfo[_circularTabFragmentInfos.Length];

            _circularTabFragmentInfos.CopyTo(oldFragmentsInfos, 0);

            var circularTabViewModels = CreateTabViewModelsCollectionInCircularOrder(tabViewModels);

            _circularTabFragmentInfos = CreateFragmentInfoCollectionInCircularOrder(circularTabViewModels, oldFragmentsInfos);
        }

        public Fragment GetFragment(int position) => _circularTabFragmentInfos[position].CreateFragment();

        public bool ContainsItem(long itemId) => _circularTabFragmentInfos.Any(x => x.Id == itemId);

        public long GetItemId(int position) => _circularTabFragmentInfos[position].Id;

        private static ITabViewModel[] CreateTabViewModelsCollectionInCircularOrder(ICollection<ITabViewModel> tabViewModels)
        {
            var itemCount = tabViewModels.Count;
            switch (itemCount)
            {
                case 0:
                    return Array.Empty<ITabViewModel>();

                case 1:
                    // A single tab gets no wrap-around copies, so it becomes a single page.
                    return new ITabViewModel[] { tabViewModels.First() };

                default:
                    // Example: tabs A, B, C give C, A, B, C, A. The two outer entries are extra
                    // pages that duplicate the opposite end of the list.
                    var circularFragments = new ITabViewModel[itemCount + 2];

                    circularFragments[0] = tabViewModels.ElementAt(itemCount - 1);
                    tabViewModels.CopyTo(circularFragments, 1);
                    circularFragments[^1] = tabViewModels.ElementAt(0);

                    return circularFragments;
            }
        }

        private CircularTabFragmentInfo[] CreateFragmentInfoCollectionInCircularOrder(IReadOnlyCollection<ITabViewModel> fragmentsTabViewModels, IList<CircularTabFragmentInfo> previousFragmentsList)
        {
            var actualFragments = new CircularTabFragmentInfo[fragmentsTabViewModels.Count];

            for (var i = 0; i < fragmentsTabViewModels.Count; i++)
            {
                var tabViewModel = fragmentsTabViewModels.ElementAt(i);

                // Matching is by view model reference. The matched old entry is set to null, so
                // each old info is reused at most once.
                var fragmentInfoIndex = previousFragmentsList.IndexOf(x => x?.TabViewModel == tabViewModel);

                if (fragmentInfoIndex != -1) // previous fragment info based on tab view model is still available so set it
                {
                    actualFragments[i] = previousFragmentsList[fragmentInfoIndex];
                    previousFragmentsList[fragmentInfoIndex] = null;
                }
                else
                {
                    // The id is the index of the view model's type in ViewModelToFragmentTypeMap,
                    // so view models of the same type get the same id.
                    var id = GenerateFragmentId(tabViewModel);
                    
                    // A view model with no old info reuses an info already placed in this pass
                    // that has the same id, keeping that info's own view model. For example, a new
                    // C in C, A, B, C, A shares the info made for its first occurrence.
                    var fragmentInfoBasedOnId = actualFragments.FirstOrDefault(x => x != null && x.Id == id);

                    if (fragmentInfoBasedOnId == null)
                    {
                        actualFragments[i] = new CircularTabFragmentInfo(_fragmentActivator, tabViewModel, id);
                    }
                    else
                    {
                        actualFragments[i] = fragmentInfoBasedOnId;
                    }
                }
            }

            return actualFragments;
        }

        private static int GenerateFragmentId(ITabViewModel tabViewModel)
            => ViewModelToFragmentTypeMap.GetIndexOfViewModelType(tabViewModel.GetType());

        private class CircularTabFragmentInfo
        {
            private readonly MainActivityFragmentActivator _fragmentActivator;

            public CircularTabFragmentInfo(MainActivityFragmentActivator fragmentActivator, ITabViewModel tabViewModel, long id)
            {
                _fragmentActivator = fragmentActivator;
                TabViewModel = tabViewModel;
                Id = id;
            }

            /// <summary>
            /// Builds a new fragment from the stored view model on every call; nothing is cached.
            /// </summary>
            public Fragment CreateFragment() => _fragmentActivator.Create(TabViewModel);

            public ITabViewModel TabViewModel { get; }

            public long Id { get; }
        }
    }
}
