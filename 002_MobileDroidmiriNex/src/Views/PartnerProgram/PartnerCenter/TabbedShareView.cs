/*
 * Tabbed full-screen fragment for PartnerCenterViewModel that adds no members, so all of its
 * behavior comes from BaseFullScreenTabbedFragment.
 */
using Android.Util;
using Mobile.Droid.miriNex.Views.PartnerProgram.SimpleShare;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.SimpleShare;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter
{
    public class TabbedShareView : BaseFullScreenTabbedFragment<PartnerCenterViewModel>
    {
    }
}
