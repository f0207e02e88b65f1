// Stand-in for com.google.android.material.tabs.TabLayout: a row of tab views; selecting a tab (by code or by
// clicking its view) fires TabSelected / TabUnselected / TabReselected.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.Tabs
{
    public partial class TabLayout : LinearLayout
    {
        private readonly List<Tab> _tabs = new List<Tab>();
        private Tab _selected;

        public TabLayout(Context context) : this(context, null)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public event EventHandler<TabUnselectedEventArgs> TabUnselected;

        public event EventHandler<TabReselectedEventArgs> TabReselected;

        public int TabCount => _tabs.Count;

        public int SelectedTabPosition => _selected?.Position ?? -1;

        public Tab NewTab() => new Tab(this);

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        public void AddTab(Tab tab) => AddTab(tab, _tabs.Count == 0);

        /// <summary>
        /// Adds the tab without checking which TabLayout created it; the Material TabLayout throws
        /// for a tab from another layout.
        /// </summary>
        public void AddTab(Tab tab, bool setSelected)
        {
            _tabs.Add(tab);
            AddView(tab.View);
            if (setSelected)
            {
                SelectTab(tab);
            }
        }

        public void RemoveAllTabs()
        {
            RemoveAllViews();
            _tabs.Clear();
            _selected = null;
        }

        public void SelectTab(Tab tab)
        {
            if (tab == _selected)
            {
                if (tab != null)
                {
                    TabReselected?.Invoke(this, new TabReselectedEventArgs(tab));
                }

                return;
            }

            var old = _selected;
            _selected = tab;
            if (old != null)
            {
                old.View.Selected = false;
                TabUnselected?.Invoke(this, new TabUnselectedEventArgs(old));
            }

            if (tab != null)
            {
                tab.View.Selected = true;
                TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
            }
        }

        internal int IndexOf(Tab tab) => _tabs.IndexOf(tab);

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }

        public class TabUnselectedEventArgs : TabSelectedEventArgs
        {
            public TabUnselectedEventArgs(Tab tab) : base(tab)
            {
            }
        }

        public class TabReselectedEventArgs : TabSelectedEventArgs
        {
            public TabReselectedEventArgs(Tab tab) : base(tab)
            {
            }
        }
    }
}
