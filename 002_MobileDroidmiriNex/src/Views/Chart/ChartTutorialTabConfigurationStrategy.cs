/*
 * Configures each tab of the chart tutorial's tab strip as the mediator creates it.
 */
using Google.Android.Material.Tabs;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Disabling tap on tabs.
    /// </summary>
    internal sealed class ChartTutorialTabConfigurationStrategy : Java.Lang.Object,
                                                                  TabLayoutMediator.ITabConfigurationStrategy
    {
        /// <summary>
        /// p1 is the tab's position and goes unused, so every tab is treated alike.
        /// </summary>
        public void OnConfigureTab(TabLayout.Tab tab, int p1)
        {
            tab.View.Clickable = false;
        }
    }
}
