/*
 * Receives Firebase cloud messages, drops those without a data payload, logs the data and hands it
 * to the push processing service on the main thread.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

using Firebase.Messaging;

using Mobile.Infrastructure.Pushes.Messages;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    public class PushReceiver : IPushReceiver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PushReceiver");
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPushProcessingService _pushProcessingService;

        public PushReceiver(IMainThreadDispatcher mainThreadDispatcher, IPushProcessingService pushProcessingService)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _pushProcessingService = pushProcessingService;
        }

        /// <summary>
        /// Because the method is async void, the caller does not wait, and an exception thrown
        /// after the await is not returned to it.
        /// </summary>
        public async void OnMessageReceived(RemoteMessage remoteMessage)
        {
            // A message without a data payload, such as a notification-only message, is logged as
            // a warning and ignored.
            if (remoteMessage.Data.Count == 0)
            {
                _logger.Warn("Empty cloud message received");
                return;
            }
            
            PushData messageData = new PushData(remoteMessage.Data);
            _logger.Info("Received message data: " + messageData.Data.AsString());
            
            // This class calls the processing service only through the main-thread dispatcher,
            // never from the messaging callback thread.
            await _mainThreadDispatcher.ExecuteAsync(() => _pushProcessingService.Enqueue(messageData));
        }
    }
}
