/*
 * Builds the ServerConnection troubleshooting snapshot, resolving the communicators from the
 * container again on every call.
 */
using System.Collections.Generic;
using Common.Domain.Application;
using Core.Container;

namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// Whether each server connection of the app is ready.
    /// </summary>
    public class ServerConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IComponentContext _componentContext;

        public ServerConnectionStateProvider(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public IServiceState GetState()
        {
            var values = new Dictionary<string, object>();
            if (_componentContext.TryResolve(out IEnumerable<ICommunicator> communicators))
            {
                // Keys are runtime type names, so two communicators of one type share a key and
                // the later one's IsReady wins; when none can be resolved, the snapshot is empty.
                foreach (ICommunicator communicator in communicators)
                    values[communicator.GetType().Name] = communicator.IsReady;
            }

            return new ServiceState("ServerConnection", values);
        }
    }
}
