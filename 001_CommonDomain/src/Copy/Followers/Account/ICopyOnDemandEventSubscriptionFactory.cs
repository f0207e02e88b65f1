using System;

namespace Common.Domain.Copy.Followers.Account
{
    public interface ICopyOnDemandEventSubscriptionFactory
    {
        /// <summary>
        /// Sends the subscribe request once follower requests are allowed; disposing the result
        /// sends the unsubscribe request if the subscription succeeded.
        /// </summary>
        IDisposable Create<TSubscribeRequest, TUnsubscribeRequest>(TSubscribeRequest subscribeRequest, TUnsubscribeRequest unsubscribeRequest);
    }
}
