using System;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Pushes.Token
{
    /// <summary>
    /// Tells that the platform issued a new push token; read the token again from <see cref="IPushTokenSource"/>.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(PushTokenRefreshEventSource))]
    public class PushTokenRefreshEventSource
    {
        public event Action TokenRefreshed;

        public void OnTokenRefresh()
        {
            TokenRefreshed?.Invoke();
        }
    }
}
