/*
 * Extends the main bootstrapper's static service setup by initializing the scale extensions with
 * the application context's display density, after the base setup completes.
 */
using Core.Container;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class DroidMainBootstrapper : MainBootstrapper
    {
        public DroidMainBootstrapper(ILifetimeScope rootContainer)
            : base(rootContainer)
        {
        }

        protected override void InitializeStaticServices()
        {
            base.InitializeStaticServices();
            ScaleExtensions.Initialize(ApplicationContext.Instance.Resources.DisplayMetrics.Density);
        }
    }
}
