/*
 * Shows a horizontal tab strip bound to a UI-thread collection of tab view models and to a
 * selected one, rebuilding one TabItemView per view model whenever the collection changes. A
 * selection arrives either through the SelectedTabViewModel setter from binding or from a tap,
 * which goes through SetSelectedTab with selectedFromUI and writes the field directly. Both paths
 * deactivate the old tab, activate the new one and raise SelectedTabViewModelChanged. RefreshView
 * recomputes the selected index, drives the scroll and underline helpers, and runs after every tab
 * layout change. Those helpers exist only after the layout is attached to a window, and earlier
 * calls skip the animations.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine.SelectedTabUnderline;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine
{
	[Register("ctrader.TabsLineView")]
	public sealed class TabsLineView : BindableView<TabsLineView, object>
	{
		private ScrollManager _scrollAnimations;
		private SelectedTabUnderlineManager _selectedTabUnderlineManager;

		private ITabViewModel _selectedTabViewModel;
		private IUIThreadCollection<ITabViewModel> _tabViewModels;

		public TabsLineView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
		{
		}

		[MvxSetToNullAfterBinding]
		public IUIThreadCollection<ITabViewModel> TabViewModels
		{
			get => _tabViewModels;
			[UsedImplicitly]
			set
			{
				// Order matters here: the old collection's handlers and tab views are removed
				// before the new collection is stored, and subscribing builds the new views at
				// once.
				if (Equals(_tabViewModels, value))
				{
					return;
				}

				UnsubscribeFromTabViewModels();

				_tabViewModels = value;

				SubscribeToTabViewModels();

				RefreshView();
			}
		}

		private int? SelectedTabIndex
		{
			get
			{
				if (SelectedTabViewModel == null)
				{
					return null;
				}

				// A missing collection or a negative index both produce null.
				var selectedTabIndex = TabViewModels?.IndexOf(SelectedTabViewModel);

				return selectedTabIndex < 0 ? null : selectedTabIndex;
			}
		}

		[MvxSetToNullAfterBinding]
		public ITabViewModel SelectedTabViewModel
		{
			get => _selectedTabViewModel;
			[UsedImplicitly]
			set
			{
				if (Equals(_selectedTabViewModel, value))
				{
					return;
				}

				// A selection set while no collection is bound is dropped, and the field keeps its
				// old value.
				if (TabViewModels == null)
				{
					return;
				}

				// Deactivation has to run before the field changes, because SelectedTabIndex is
				// derived from the current field.
				DeactivateCurrentTab();

				_selectedTabViewModel = value;

				ActivateCurrentTab();

				SelectedTabViewModelChanged.Raise(this);

	            // Clearing the selection still raises the change event but skips the scroll and
	            // underline refresh.
	            if (_selectedTabViewModel == null)
	            {
		            return;
	            }

			    // RefreshView calls SetSelectedTab, which assigns this same property again. The
			    // equality check at the top of the setter ends that round trip.
			    RefreshView();
			}
		}

		[UsedImplicitly]
		public event EventHandler SelectedTabViewModelChanged;

		protected override int LayoutId => Resource.Layout.view_tabs_line_layout;

		private void ActivateCurrentTab() => SetCurrentTabIsActive();

		private void DeactivateCurrentTab() => SetCurrentTabIsActive(false);

		private void SetCurrentTabIsActive(bool isActive = true)
		{
			// Skips when there is no selection or when its index has no child view yet, for
			// example before the tabs are built.
			if (!SelectedTabIndex.HasValue || (TabStackView == null) || (TabStackView.ChildCount <= SelectedTabIndex.Value))
			{
				return;
			}
			if ((TabStackView.GetChildAt(SelectedTabIndex.Value) is TabItemView selectedView))
			{
				selectedView.IsActive = isActive;
			}
		}

		private void InitializeTabs()
		{
		    if ((TabViewModels == null) || (TabStackView == null))
		    {
                return;
            }

			for (var i = 0; i < TabViewModels.Count(); i++)
			{
				var tabViewModel = TabViewModels.ElementAtOrDefault(i);

				// Each tab has weight 1 with wrap-content width, so spare width in the stack is
				// shared between the tabs. The height fills the stack.
				var tabItemView = new TabItemView(Context)
				{
					DataContext = tabViewModel,
					LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.MatchParent, 1)
				};

				// Any tab's layout change reruns RefreshView, so the scroll position and underline
				// follow the tabs once they are measured.
				tabItemView.LayoutChange += RefreshView;
				tabItemView.Click += OnTabTapped;

				// A reference comparison marks the tab matching the current selection as active
				// while it is created.
				if (tabViewModel == SelectedTabViewModel)
				{
					tabItemView.IsActive = true;
				}
				TabStackView.AddView(tabItemView, i);
			}
		}

		private void OnTabTapped(object sender, EventArgs eventArgs)
		{
            if (TabStackView == null)
		    {
		        return;
		    }
			// The tapped view's index in the stack serves as the tab index. It matches the
			// collection order because tab i is added at index i.
			var tabIndex = TabStackView.IndexOfChild((View)sender);
			if (tabIndex != -1)
			{
				SetSelectedTab(tabIndex, true, true);
			}
		}

		private void SubscribeToTabViewModels()
		{
		    if (TabViewModels == null)
		    {
                return;
            }

			TabViewModels.CollectionChanged += OnTabsViewModelsCollectionChanged;
			// Called with no arguments to build the tabs for the collection that was just
			// assigned.
			OnTabsViewModelsCollectionChanged();
		}

		private void UnsubscribeFromTabViewModels()
		{
			// Tab views are torn down even when no collection is bound.
			DisposeTabViews();

            if (TabViewModels == null)
		    {
		        return;
		    }

			TabViewModels.CollectionChanged -= OnTabsViewModelsCollectionChanged;
		}

		private void DisposeTabViews()
		{
		    if (TabStackView == null)
		    {
		        return;
		    }
			for (var i = 0; i < TabStackView.ChildCount; i++)
			{
				if (TabStackView.GetChildAt(i) is TabItemView tabItemView)
				{
					// Handlers are removed before RemoveAllViews, so detached tabs no longer call
					// back into this view.
					tabItemView.Click -= OnTabTapped;
					tabItemView.LayoutChange -= RefreshView;
				}
			}
			TabStackView.RemoveAllViews();
		}

		private void OnTabsViewModelsCollectionChanged(object sender = null, NotifyCollectionChangedEventArgs e = null)
		{
			DisposeTabViews();

			InitializeTabs();

			RefreshView();
		}

		protected override void OnLayoutAttachedToWindow()
		{
			base.OnLayoutAttachedToWindow();

		    if (_scrollAnimations == null)
		    {
		        // Created only once, on the first attach. Until then the null checks in
		        // AnimateTabSelection skip scrolling and the underline.
		        _scrollAnimations = new ScrollManager(ScrollView, TabStackView);
            }
            if (_selectedTabUnderlineManager == null)
            {
				_selectedTabUnderlineManager = new SelectedTabUnderlineManager(TabStackView, SelectedTabUnderlineView);
			}

			InitializeTabsIfNeeded();
		}

		private void InitializeTabsIfNeeded()
		{
			// A count mismatch, such as a collection set while the tab stack was not found,
			// triggers a full rebuild.
			if ((TabViewModels != null) && (TabStackView != null) && (TabViewModels.Count() != TabStackView.ChildCount))
			{
				OnTabsViewModelsCollectionChanged();
			}
		}

		private void RefreshView(object sender, LayoutChangeEventArgs e)
		{
			RefreshView();
		}

		private void RefreshView()
		{
			SetSelectedTab(SelectedTabIndex);
		}

		private void SetSelectedTab(int? newTabIndex, bool scrollToSelectedTab = true, bool selectedFromUI = false)
		{
			if (TabViewModels == null)
			{
                return;
			}

			// The previous index is read before the selection changes, so the underline can move
			// from the old tab.
			var previousTabIndex = SelectedTabIndex;

			if (newTabIndex == null)
			{
				return;
			}

			var newTabViewModel = TabViewModels.ElementAtOrDefault(newTabIndex.Value);

			AnimateTabSelection(newTabIndex, previousTabIndex, scrollToSelectedTab);

			if (selectedFromUI)
			{
				// The tap path writes the field directly, skipping the setter's early returns and
				// its extra RefreshView. The animation above has already run.
				DeactivateCurrentTab();

				_selectedTabViewModel = newTabViewModel;

				ActivateCurrentTab();

				SelectedTabViewModelChanged.Raise(this);
			}
			else
			{
				// On the setter path, assigning the current value again, as a layout-change
				// refresh does, returns at once.
				SelectedTabViewModel = newTabViewModel;
			}
		}

		private void AnimateTabSelection(int? newTabIndex, int? previousTabIndex, bool scrollToSelectedTab)
		{
			if (scrollToSelectedTab && (newTabIndex != null))
			{
				_scrollAnimations?.ScrollToSelectedTab((int)newTabIndex);
			}

			_selectedTabUnderlineManager?.MoveTo(newTabIndex ?? 0,  previousTabIndex);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Drops the collection subscription and the tab handlers on explicit disposal.
				UnsubscribeFromTabViewModels();
			}

			base.Dispose(disposing);
		}

		private HorizontalScrollView ScrollView => FindViewById<HorizontalScrollView>(Resource.Id.scroll_view);
		private LinearLayout TabStackView => FindViewById<LinearLayout>(Resource.Id.tab_stack_view);
		private View SelectedTabUnderlineView => FindViewById<View>(Resource.Id.selected_tab_underline_view);
	}
}
