/*
 * Receives Branch.io session callbacks. Session data is logged entry by entry and, once the
 * resolver has finished initializing, passed to every registered IBranchParametersListener.
 * Session errors are logged at Error level unless their code is in a fixed ignore list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BranchXamarinSDK;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Java.Lang;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Droid.miriNex.Infrastructure.Branch
{
    public class UIThreadBranchSessionListener : Java.Lang.Object, IBranchSessionInterface
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UIThreadBranchSessionListener));
        /// <summary>
        /// Error codes in this list are logged at Info level instead of Error.
        /// </summary>
        private static readonly int[] _errorCodesToIgnore = { -113, -111, -116, -112, -118 };

        public async void InitSessionComplete(Dictionary<string, object> data)
        {
            ThreadAssert.IsUI();

            _logger.Info("Branch.io data received:");
            foreach (var (key, value) in data)
            {
                _logger.Info($"  {key}:{value}");
            }

            // Waiting here lets the callback arrive before the container is ready without dropping
            // the data; the async void method returns to its caller at this await and resumes
            // later.
            await Resolver.Instance.InitializedTask;
            var listeners = Resolver.Instance.Resolve<IEnumerable<IBranchParametersListener>>();
            listeners.ForEach(l => l.OnBranchParametersReceived(data));
        }

        public void SessionRequestError(BranchError error)
        {
            var message = $"Branch.io error({error.ErrorCode}): {error.ErrorMessage}";
            if (IsErrorCodeToSendReport(error.ErrorCode))
            {
                _logger.Error(message);
            }
            else
            {
                _logger.Info(message);
            }
        }

        private static bool IsErrorCodeToSendReport(int branchErrorCode)
        {
            return !_errorCodesToIgnore.Contains(branchErrorCode);
        }
    }
}
