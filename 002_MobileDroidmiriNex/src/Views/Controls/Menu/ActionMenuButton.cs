/*
 * Shows a tappable anchor that opens a modal popup list built from an ItemsSource of view models.
 * The ItemsSource setter snapshots the items, subscribes to each item's PropertyChanged and passes
 * only the visible entries to the adapter. The control collapses itself when no action item is
 * visible. Click, item-click and dismiss handlers are wired on attach and removed on detach.
 * IsMenuShown and its change event track whether the popup is open. Follower view models render as
 * header rows and action items render as ordinary rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionMenu;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls.Menu
{
	[Register("ctrader.ActionMenuButton")]
    public class ActionMenuButton : FrameLayout
    {
        private readonly ComboBoxAdapter _adapter;
        private readonly ListPopupWindow _listPopupWindow;
        private bool _isMenuShown;

        private IEnumerable<IViewModel> _itemsSource;

        public ActionMenuButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.action_menu_layout, this, true);

            // The adapter builds dropdown rows through ActionMenuItemCreator, so each item has to
            // be a follower or action menu view model.
            _adapter = new ComboBoxAdapter(context)
                .SetDropdownItemViewCreator(ActionMenuItemCreator);

            // The popup is anchored to this control and is modal, and its width is a fixed 274 dp
            // converted to pixels.
            _listPopupWindow = new ListPopupWindow(context, attrs)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove,
                Width = 274.DpToPx()
            };

            _listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.bb_white_popup_window_background));
            _listPopupWindow.SetAdapter(_adapter);
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable<IViewModel> ItemsSource
        {
            get => _itemsSource;
            [UsedImplicitly]
            set
            {
                // The old items are unsubscribed before being replaced, so items that are gone no
                // longer trigger adapter refreshes.
                if (_itemsSource != null)
                {
                    _itemsSource.ForEach(i => { i.PropertyChanged -= OnItemsAnyPropertyChanged; });
                }

                // ToArray takes a snapshot, so a later unsubscribe walks exactly the items that
                // were subscribed here.
                _itemsSource = value?.ToArray();

                if (_itemsSource != null)
                {
                    _itemsSource.ForEach(i => { i.PropertyChanged += OnItemsAnyPropertyChanged; });
                }

                SetVisibleItemsToAdapter();

                UpdateVisibility();
            }
        }

        private void UpdateVisibility()
        {
            // Non-action entries such as headers do not count toward visibility. With a null
            // source, or with only hidden action items, the control collapses to Gone.
            bool isVisible = ItemsSource?.OfType<IActionMenuItemViewModel>().Any(vm => vm.IsVisible) == true;
            Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        public bool IsMenuShown
        {
            get => _isMenuShown;
            private set
            {
                _isMenuShown = value;
                IsMenuShownChanged.Raise(this);
            }
        }

        [UsedImplicitly]
        public event EventHandler IsMenuShownChanged;

        private void OnItemsAnyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsVisible changes affect which rows appear, so all other property changes are
            // ignored.
            if (e.PropertyName != nameof(IActionMenuItemViewModel.IsVisible)) return;

            SetVisibleItemsToAdapter();
            UpdateVisibility();
        }

        private void SetVisibleItemsToAdapter()
        {
            _adapter.ItemsSource = _itemsSource?.Where(i =>
            {
                // Entries that are not action items, such as follower headers, always pass this
                // filter.
                if (!(i is IActionMenuItemViewModel appMenuItemViewModel)) return true;

                return appMenuItemViewModel.IsVisible;
            }).ToList();

            // If the list becomes empty while the popup is open, the popup is closed through
            // TogglePopup so that IsMenuShown is updated too.
            if (_listPopupWindow.IsShowing && _adapter.Count == 0) TogglePopup(this, null);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            Click += TogglePopup;
            _adapter.ItemIndexClicked += TryDismiss;
            _listPopupWindow.DismissEvent += OnDismiss;
        }

        private void OnDismiss(object sender, EventArgs e)
        {
            IsMenuShown = false;
        }

        private void TryDismiss(int index)
        {
            // Only clicks on action item rows close the popup. Clicking a header row leaves it
            // open.
            if (_adapter.GetRawItem(index) is IActionMenuItemViewModel)
                _listPopupWindow.Dismiss();
        }

        private void TogglePopup(object sender, EventArgs eventArgs)
        {
            if (Visibility != ViewStates.Visible) return;

            if (_listPopupWindow.IsShowing)
                _listPopupWindow.Dismiss();
            else
                _listPopupWindow.Show();

            // The flag reads back IsShowing instead of negating the old value, so it matches the
            // popup's actual state after Show or Dismiss.
            IsMenuShown = _listPopupWindow.IsShowing;
        }

        protected override void OnDetachedFromWindow()
        {
            Click -= TogglePopup;
            _adapter.ItemIndexClicked -= TryDismiss;
            _listPopupWindow.DismissEvent -= OnDismiss;
            base.OnDetachedFromWindow();
        }

        private static BaseListItemView ActionMenuItemCreator(IMvxLayoutInflaterHolder holder, object dataContext, ViewGroup parent, int _)
        {
            switch (dataContext)
            {
                case IFollowerViewModel _:
                    return ActionMenuHeaderHolder.CreateAndInitialize(holder, dataContext, parent, Resource.Layout.action_menu_item_header);
                case IActionMenuItemViewModel _:
                    return ActionMenuItemHolder.CreateAndInitialize(holder, dataContext, parent);
                default:
                    // Any other view model type in ItemsSource throws here when its row is
                    // created.
                    throw new NotSupportedException(dataContext.GetType().FullName);
            }
        }
    }
}
