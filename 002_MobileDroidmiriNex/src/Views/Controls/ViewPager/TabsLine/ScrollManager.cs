/*
 * Keeps the selected tab visible inside a horizontal scroll view by scrolling in steps of 60% of
 * the scroll view's width. ScrollToSelectedTab reads the tab's left edge and width from the tab
 * stack's child view. It calls ScrollBackward when the tab starts left of the visible range and
 * ScrollForward when its right edge lies past that range. Each of those ends in a clamped
 * SmoothScrollTo.
 */
using Android.Views;
using Android.Widget;

using ViewExtensions = Mobile.Droid.miriNex.Views.Extensions.ViewExtensions;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine
{
    public class ScrollManager
    {
        private readonly HorizontalScrollView _scrollView;
        private readonly LinearLayout _tabsStackView;

        public ScrollManager(HorizontalScrollView scrollView, LinearLayout tabsStackView)
        {
            _scrollView = scrollView;
            _tabsStackView = tabsStackView;
        }

        public void ScrollToSelectedTab(int selectedTabIndex)
        {
            var tabsStartPosition = GetStartPositionBySelectedTabIndex(selectedTabIndex);
            var selectedButton = _tabsStackView.GetChildAt(selectedTabIndex);

            // A missing child or zero width means the tab is absent or not yet measured, so no
            // scroll is attempted.
            if (selectedButton == null || selectedButton.Width == 0)
            {
                return;
            }

            var selectedButtonWidth = selectedButton.Width;
            
            // The visible range is ScrollX to ScrollX + Width. A tab crossing the left or right
            // edge goes to the matching branch, and a fully visible tab causes no scroll.
            if (tabsStartPosition < _scrollView.ScrollX)
            {
                ScrollBackward(tabsStartPosition);
            }
            else if (_scrollView.ScrollX + _scrollView.Width < tabsStartPosition + selectedButtonWidth)
            {
                ScrollForward(tabsStartPosition + selectedButtonWidth);
            }
        }

        private void ScrollForward(float? selectedTabRightOffset = null)
        {
            double actualScrollX = _scrollView.ScrollX;
            var scrollStep = _scrollView.Width * 0.6;

            double scrollableArea;
            // Example: width 500, ScrollX 0, tab right edge 1100, step 300. The loop yields 300
            // (area 600), then 600 (900), then 900 (1200) and stops, so the target is 900 before
            // clamping. A null offset makes the comparison false, so exactly one step is taken.
            do
            {
                actualScrollX += scrollStep;
                scrollableArea = actualScrollX + scrollStep;
            } while (selectedTabRightOffset > scrollableArea);

            // Clamps to the largest useful offset, which is the stack width minus the visible
            // width.
            if (actualScrollX > (_tabsStackView.Width - _scrollView.Width))
            {
                actualScrollX = _tabsStackView.Width - _scrollView.Width;
            }

            _scrollView.SmoothScrollTo((int) actualScrollX, 0);
        }

        private void ScrollBackward(float? selectedTabLeftOffset = null)
        {
            double actualScrollX = _scrollView.ScrollX;
            double scrollableAreaLeftBorder;
            // Steps back by the same 60% until the scroll start is at or left of the tab's left
            // edge. For example, ScrollX 900, width 500 and a tab at 200 give 600, then 300, then
            // 0.
            do
            {
                actualScrollX -= _scrollView.Width * 0.6;
                scrollableAreaLeftBorder = actualScrollX;
            } while (scrollableAreaLeftBorder > selectedTabLeftOffset);

            // A step can overshoot below zero, so the offset is clamped to the start.
            if (actualScrollX < 0)
            {
                actualScrollX = 0;
            }

            _scrollView.SmoothScrollTo((int) actualScrollX, 0);
        }

        /// <summary>
        /// Uses the child's X within the stack, which is its position in scroll-content
        /// coordinates, or 0 when no child sits at the index.
        /// </summary>
        private float GetStartPositionBySelectedTabIndex(int selectedButtonIndex)
            => _tabsStackView.GetChildAt(selectedButtonIndex)?.GetX() ?? 0;
    }
}
