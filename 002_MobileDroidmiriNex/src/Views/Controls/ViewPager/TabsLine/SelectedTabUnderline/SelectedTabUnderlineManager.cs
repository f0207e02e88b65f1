/*
 * Places and animates an underline under the selected child of a horizontal LinearLayout of tabs.
 * MoveTo reads the target tab's width and x position and starts a 200 ms
 * SelectedTabUnderlineAnimation toward them. When there is no previous index, or the underline has
 * no width yet, it first sizes the underline to the tab and centres it there so the animation
 * starts from that point. Index -1, or an index with no child, gives width 0 and position 0.
 */
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine.SelectedTabUnderline
{
	public class SelectedTabUnderlineManager
	{
		private readonly View _selectedTabUnderlineView;
		private readonly LinearLayout _tabsStackView;

		public SelectedTabUnderlineManager(LinearLayout tabsStackView, View selectedTabUnderlineView)
		{
			_tabsStackView = tabsStackView;
			_selectedTabUnderlineView = selectedTabUnderlineView;
		}

		/// <summary>
		/// Gives the underline the tab's width and puts its X at the tab's middle; a tab at x 100
		/// with width 80 puts X at 140.
		/// </summary>
		private void PrepareForInitialAnimation(int newSelectedItemIndex)
		{
			GetFrameParameters(newSelectedItemIndex, out var selectedTabWidth, out var selectedTabStartPosition);

			var layoutParameters = _selectedTabUnderlineView.LayoutParameters;

			layoutParameters.Width = selectedTabWidth;

			_selectedTabUnderlineView.SetX(selectedTabStartPosition + selectedTabWidth / 2.0f);

			_selectedTabUnderlineView.LayoutParameters = layoutParameters;
		}

		public void MoveTo(int newSelectedItemIndex, int? previousSelectedItemIndex = null)
		{
			// A zero width means the underline was never laid out, so it is treated as a first
			// move even when a previous index is given.
			if (previousSelectedItemIndex == null || _selectedTabUnderlineView.Width == 0)
			{
				PrepareForInitialAnimation(newSelectedItemIndex);
			}

			GetFrameParameters(newSelectedItemIndex, out var selectedTabWidth, out var selectedTabStartPosition);

			var animation = new SelectedTabUnderlineAnimation(_selectedTabUnderlineView, _tabsStackView,
				                selectedTabStartPosition,
				                selectedTabWidth)
			                {
				                Duration = 200
			                };

			_selectedTabUnderlineView.StartAnimation(animation);
		}

		/// <summary>
		/// Index -1 gives width 0, and an index with no child also gives 0 through the null check;
		/// the start position falls back the same way.
		/// </summary>
		private void GetFrameParameters(int newSelectedItemIndex, out int selectedTabWidth,
		                                out float selectedTabStartPosition)
		{
			if (newSelectedItemIndex == -1)
			{
				selectedTabWidth = 0;
			}
			else
			{
				var selectedTab = _tabsStackView.GetChildAt(newSelectedItemIndex);
				selectedTabWidth = selectedTab?.Width ?? 0;
			}

			selectedTabStartPosition = GetStartPositionBySelectedTabIndex(newSelectedItemIndex);
		}

		private float GetStartPositionBySelectedTabIndex(int selectedButtonIndex)
		{
			// GetX includes any translation on the tab; with no child at that index the start is
			// 0.
			return _tabsStackView.GetChildAt(selectedButtonIndex)?.GetX() ?? 0.0f;
		}
	}
}
