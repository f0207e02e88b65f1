/*
 * Ends the app on request from the UI thread. It finishes the last activity through the injected
 * service, logs the shutdown, then kills its own process.
 */
using Android.OS;
using Common.Domain.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class KillApplicationService : IKillApplicationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KillApplicationService));

        private readonly IFinishActivityService _finishActivityService;

        public KillApplicationService(IFinishActivityService finishActivityService)
        {
            _finishActivityService = finishActivityService;
        }

        public void KillApplication()
        {
            ThreadAssert.IsUI();
            _finishActivityService.FinishLastActivity();
            // The log call must come before KillProcess, because no code after that call runs.
            _logger.Info("Application is being killed manually");

            Process.KillProcess(Process.MyPid());
        }
    }
}
