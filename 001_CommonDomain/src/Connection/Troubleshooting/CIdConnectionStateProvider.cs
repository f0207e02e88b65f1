/*
 * Builds a troubleshooting snapshot named CIdConnection from whatever services the container can
 * resolve at the moment of the call.
 */
using System.Collections.Generic;
using Common.Domain.Application;
using Core.Container;

namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// State of the identity service connection and why it last dropped.
    /// </summary>
    public class CIdConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IComponentContext _componentContext;

        public CIdConnectionStateProvider(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public IServiceState GetState()
        {
            var values = new Dictionary<string, object>();
            // Status keys are added only when the status provider resolves and holds a status;
            // otherwise they are absent from the snapshot, never null.
            if (_componentContext.TryResolve(out ICIdMainConnectionStatusProvider statusProvider) && statusProvider.Status != null)
            {
                values["State"] = statusProvider.Status.State;
                values["DisconnectReason"] = statusProvider.Status.DisconnectReason;
                values["IsDisconnectedManually"] = statusProvider.Status.IsDisconnectedManually;
            }
            // IsLoggedIn is true when a logged-in user is present, and the key is left out
            // entirely if the user service cannot be resolved.
            if (_componentContext.TryResolve(out ICIdLoggedInUserService userService))
                values["IsLoggedIn"] = userService.LoggedInUser != null;

            return new ServiceState("CIdConnection", values);
        }
    }
}
