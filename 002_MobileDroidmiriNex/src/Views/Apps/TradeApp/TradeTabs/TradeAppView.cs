/*
 * Configures the full-screen tabbed trade screen by handing the base fragment its layout and the
 * ids of its tab strip, ribbon and ViewPager2.
 */
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs
{
    public class TradeAppView : BaseFullScreenTabbedFragment<TradeAppViewModel>
    {
        protected override int LayoutId => 2131427978;
        protected override int TabLayoutId => Resource.Id.TabLayout;
        protected override int RibbonViewId => 2131232279;
        protected override int ViewPager2Id => Resource.Id.ViewPager;
    }
}
