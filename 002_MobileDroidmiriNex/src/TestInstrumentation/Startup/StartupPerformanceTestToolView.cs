/*
 * Declares the startup performance tool screen as a full-screen tabbed fragment over its view
 * model, with no members of its own.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup
{
    public class StartupPerformanceTestToolView : BaseFullScreenTabbedFragment<IStartupPerformanceTestToolViewModel>
    {
        
    }
}
