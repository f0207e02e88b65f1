// Stand-in for the menu of a BottomNavigationView (the framework's MenuBuilder and MenuItemImpl).
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Google.Android.Material.BottomNavigation
{
    public partial class BottomNavigationView
    {
        private sealed class NavigationMenu : Java.Lang.Object, IMenu
        {
            private readonly BottomNavigationView _owner;

            public NavigationMenu(BottomNavigationView owner)
            {
                _owner = owner;
            }

            public List<Item> Items { get; } = new List<Item>();

            /// <summary>
            /// The groupId and order arguments are ignored and any number of items is accepted:
            /// items stay in call order, unlike the Material menu, which sorts by order and throws
            /// past its item limit.
            /// </summary>
            public IMenuItem Add(int groupId, int itemId, int order, string title)
            {
                var item = new Item(_owner, itemId, title);
                Items.Add(item);
                _owner.UpdateViews();
                return item;
            }

            public void Clear()
            {
                Items.Clear();
                _owner.UpdateViews();
            }

            public Item Find(int itemId) => Items.FirstOrDefault(i => i.ItemId == itemId);

            public sealed class Item : Java.Lang.Object, IMenuItem
            {
                private readonly BottomNavigationView _owner;

                public Item(BottomNavigationView owner, int itemId, string title)
                {
                    _owner = owner;
                    ItemId = itemId;
                    Title = title;
                }

                public int ItemId { get; }

                public string Title { get; private set; }

                public bool Visible { get; private set; } = true;

                public int IconRes { get; private set; }

                public IMenuItem SetIcon(int iconRes)
                {
                    IconRes = iconRes;
                    _owner.UpdateViews();
                    return this;
                }

                public IMenuItem SetTitle(string title)
                {
                    Title = title;
                    _owner.UpdateViews();
                    return this;
                }

                public IMenuItem SetVisible(bool visible)
                {
                    Visible = visible;
                    _owner.UpdateViews();
                    return this;
                }
            }
        }
    }
}
