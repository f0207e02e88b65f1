/*
 * Turns settled ViewPager2 pages into tab selections and emulates circular paging over the
 * adapter's wrap-around pages. Once scrolling is idle, the current page is mapped to a real tab
 * index. A wrap-around page is swapped without animation for the real page it duplicates. The
 * index is then passed to SetSelectedTabFromUI.
 */
using System;
using System.Linq;
using AndroidX.ViewPager2.Widget;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public class ViewPager2PageChangeCallback : ViewPager2.OnPageChangeCallback
    {
        private readonly ViewPager2 _viewPager2;
        private readonly ViewPager2Adapter _viewPager2Adapter;

        public ViewPager2PageChangeCallback(ViewPager2Adapter viewPager2Adapter, ViewPager2 viewPager2)
        {
            _viewPager2Adapter = viewPager2Adapter;
            _viewPager2 = viewPager2;
        }

        public override void OnPageScrollStateChanged(int state)
        {
            if (ViewPager2NavigationIsInProgress(state))
            {
                return;
            }

            var selectedTabIndex = EmulateCircularNavigation();

            _viewPager2Adapter.SetSelectedTabFromUI(selectedTabIndex);
        }

        private int EmulateCircularNavigation()
        {
            // With ItemCountReal n, pages run from 0 to n+1, where page 0 repeats the last tab and
            // page n+1 repeats the first.
            var itemCount = _viewPager2Adapter.ItemCountReal;

            // With zero or one tab there are no wrap-around pages, so tab 0 is selected.
            if (itemCount <= 1)
            {
                return 0;
            }

            // Regular pages are shifted by one, so page 1 is tab 0.
            var selectedTabIndex = _viewPager2.CurrentItem - 1;

            switch (_viewPager2.CurrentItem)
            {
                case 0:
                    _viewPager2.SetCurrentItem(itemCount, false);
                    selectedTabIndex = _viewPager2Adapter.TabViewModels.Count() - 1;
                    break;

                // Example with n = 3: settling on page 4 jumps to page 1 and selects tab 0, while
                // page 0 jumps to page 3 and selects the last tab.
                case var idx when idx == (itemCount + 1):
                    _viewPager2.SetCurrentItem(1, false);
                    selectedTabIndex = 0;
                    break;
            }

            return selectedTabIndex;
        }

        private static bool ViewPager2NavigationIsInProgress(int state)
            => state != ViewPager2.ScrollStateIdle;
    }
}
