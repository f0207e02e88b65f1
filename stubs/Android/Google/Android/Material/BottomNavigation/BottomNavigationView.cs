// Stand-in for com.google.android.material.bottomnavigation.BottomNavigationView: shows a tappable item view per
// visible menu item, after its icon where one is set; selecting an item (by tap or by SelectedItemId) fires NavigationItemSelected.
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    public partial class BottomNavigationView : FrameLayout
    {
        private readonly NavigationMenu _menu;
        private readonly LinearLayout _itemsView;
        private int _selectedItemId;

        public BottomNavigationView(Context context) : this(context, null)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _menu = new NavigationMenu(this);
            _itemsView = new LinearLayout(context);
            AddView(_itemsView, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
        }

        protected BottomNavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public IMenu Menu => _menu;

        /// <summary>
        /// This is only stored, as are ItemTextColor and LabelVisibilityMode: the item views built
        /// below never use them, while the Material view applies tint, text color and label mode to
        /// its items.
        /// </summary>
        public ColorStateList ItemIconTintList { get; set; }

        public ColorStateList ItemTextColor { get; set; }

        public int LabelVisibilityMode { get; set; } = BottomNavigation.LabelVisibilityMode.LabelVisibilityAuto;

        public int SelectedItemId
        {
            get => _selectedItemId;
            set
            {
                var item = _menu.Find(value);
                if (item != null && value != _selectedItemId)
                {
                    Select(item);
                }
            }
        }

        private void Select(NavigationMenu.Item item)
        {
            var args = new NavigationItemSelectedEventArgs(true, item);
            NavigationItemSelected?.Invoke(this, args);
            if (args.Handled)
            {
                _selectedItemId = item.ItemId;
                UpdateViews();
            }
        }

        private void UpdateViews()
        {
            _itemsView.RemoveAllViews();
            if (_menu.Items.Count > 0 && _menu.Find(_selectedItemId) == null)
            {
                _selectedItemId = _menu.Items[0].ItemId;
            }

            foreach (var item in _menu.Items.Where(i => i.Visible))
            {
                if (item.IconRes != 0)
                {
                    // The icon is a separate sibling view placed before its label, rather than
                    // part of a single item view as in the Material widget.
                    var icon = new global::Android.Widget.ImageView(Context);
                    icon.SetImageResource(item.IconRes);
                    _itemsView.AddView(icon);
                }

                var view = new global::Android.Widget.TextView(Context) { Id = item.ItemId, Text = item.Title, Clickable = true, Selected = item.ItemId == _selectedItemId };
                view.Click += (sender, args) => Select(item);
                _itemsView.AddView(view);
            }
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }
    }
}
