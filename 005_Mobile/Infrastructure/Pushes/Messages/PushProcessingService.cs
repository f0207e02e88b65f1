using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Notifications;

namespace Mobile.Infrastructure.Pushes.Messages
{
    /// <summary>
    /// Shows each push message as a system notification, in the order they arrived; messages
    /// that arrive before the main services exist wait for them. A message without a link opens the app by its own
    /// link (the build's custom scheme).
    /// </summary>
    public class PushProcessingService : IPushProcessingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushProcessingService));

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly Queue<PushData> _pending = new Queue<PushData>();
        private readonly string _appLink;

        public PushProcessingService(IMainThreadDispatcher mainThreadDispatcher, IBuildConfiguration buildConfiguration)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _appLink = buildConfiguration.CustomLinkScheme + "://";
        }

        public async void Enqueue(PushData pushData)
        {
            _pending.Enqueue(pushData);
            if (!Resolver.Instance.IsInitialized)
            {
                await Resolver.Instance.InitializedTask;
                await _mainThreadDispatcher.YieldAsync();
            }

            var notificationService = Resolver.Instance.Resolve<IPlatformNotificationService>();
            while (_pending.Count > 0)
            {
                PushData next = _pending.Dequeue();
                if (string.IsNullOrEmpty(next.Get("title")) && string.IsNullOrEmpty(next.Get("body")))
                {
                    _logger.Info("Push without text, nothing to show");
                    continue;
                }

                notificationService.Show(new PushNotification(next, _appLink));
            }
        }
    }
}
