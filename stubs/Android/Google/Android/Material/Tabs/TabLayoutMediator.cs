// Stand-in for com.google.android.material.tabs.TabLayoutMediator: one tab per pager page, kept in step both ways.
using AndroidX.ViewPager2.Widget;

namespace Google.Android.Material.Tabs
{
    public class TabLayoutMediator : Java.Lang.Object
    {
        private readonly TabLayout _tabLayout;
        private readonly ViewPager2 _viewPager;
        private readonly ITabConfigurationStrategy _strategy;
        private readonly PageCallback _pageCallback;
        private bool _attached;

        public TabLayoutMediator(TabLayout tabLayout, ViewPager2 viewPager, ITabConfigurationStrategy tabConfigurationStrategy)
        {
            _tabLayout = tabLayout;
            _viewPager = viewPager;
            _strategy = tabConfigurationStrategy;
            _pageCallback = new PageCallback(this);
        }

        public interface ITabConfigurationStrategy
        {
            void OnConfigureTab(TabLayout.Tab tab, int position);
        }

        public void Attach()
        {
            if (_attached)
            {
                throw new System.InvalidOperationException("TabLayoutMediator is already attached");
            }

            if (_viewPager.Adapter == null)
            {
                throw new System.InvalidOperationException("TabLayoutMediator attached before ViewPager2 has an adapter");
            }

            _attached = true;
            _viewPager.RegisterOnPageChangeCallback(_pageCallback);
            _viewPager.Adapter.Changed += Populate;
            _tabLayout.TabSelected += OnTabSelected;
            Populate();
        }

        private void Populate()
        {
            _tabLayout.RemoveAllTabs();
            var count = _viewPager.Adapter?.ItemCount ?? 0;
            for (var i = 0; i < count; i++)
            {
                var tab = _tabLayout.NewTab();
                _strategy.OnConfigureTab(tab, i);
                _tabLayout.AddTab(tab, false);
            }

            // Uses the pager's current item as is, so an index past the last tab selects nothing;
            // the Material mediator first clamps that index to the last tab.
            _tabLayout.SelectTab(_tabLayout.GetTabAt(_viewPager.CurrentItem));
        }

        private void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e) => _viewPager.SetCurrentItem(e.Tab.Position, true);

        private sealed class PageCallback : ViewPager2.OnPageChangeCallback
        {
            private readonly TabLayoutMediator _mediator;

            public PageCallback(TabLayoutMediator mediator)
            {
                _mediator = mediator;
            }

            public override void OnPageSelected(int position)
            {
                var tab = _mediator._tabLayout.GetTabAt(position);
                if (tab != null && !tab.IsSelected)
                {
                    tab.Select();
                }
            }
        }
    }
}
