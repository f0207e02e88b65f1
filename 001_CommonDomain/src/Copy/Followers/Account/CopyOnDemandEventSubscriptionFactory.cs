/*
 * Turns a subscribe/unsubscribe request pair into an IDisposable. Create at once starts a task
 * that waits until follower requests are allowed and then sends the subscribe request, all under
 * one private cancellation token. Disposing cancels that token and awaits the task with
 * cancellation handled. It sends the unsubscribe request only if the subscribe result succeeded
 * and the communicator is ready, so no unsubscribe follows a subscribe that did not succeed.
 */
using Core.Container;
using Core.Container.Attributes;
using System;
using System.Threading.Tasks;
using Common.Domain.CId;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy.CId;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.Account
{
/// <summary>
/// Factory to produces disposable event subscriptions which unsubscribe when they are disposed
/// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyOnDemandEventSubscriptionFactory))]
    public class CopyOnDemandEventSubscriptionFactory :  ICopyOnDemandEventSubscriptionFactory
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;
        private readonly ICopyCommunicator _copyCommunicator;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public CopyOnDemandEventSubscriptionFactory(
            ICopyCommunicator copyCommunicator,
            ICopyAvailableRequestsStatusReader availableRequestsStatusReader,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _copyCommunicator = copyCommunicator;
            _availableRequestsStatusReader = availableRequestsStatusReader;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <inheritdoc cref="ICopyOnDemandEventSubscriptionFactory.Create{TSubscribeRequest, TUnsubscribeRequest}"/>
        public IDisposable Create<TSubscribeRequest, TUnsubscribeRequest>(
            TSubscribeRequest subscribeRequest,
            TUnsubscribeRequest unsubscribeRequest)
        {
            var requestToken = _privateCancellationTokenFactory.Create();

            var responseTask = CreateResponseTask(subscribeRequest, requestToken);

            return new RelayDisposable(async () =>
            {
                // Cancel first to signal the pending wait or send to stop, then await whatever
                // outcome it reached.
                requestToken.Cancel();

                var result = await responseTask.HandleCancellation();
                // A null result or a non-successful one skips the unsubscribe entirely.
                if (result?.Succeed != true)
                {
                    return;
                }

                // When the communicator is not ready, the unsubscribe is skipped, not queued.
                if (_copyCommunicator.IsReady)
                {
                    _copyCommunicator.SendRequest(unsubscribeRequest);
                }
            });
        }

        private async Task<RequestResult<object>> CreateResponseTask<TSubscribeRequest>(
            TSubscribeRequest subscribeRequest, IPrivateCancellationToken requestToken)
        {
            // The subscribe is not sent until follower requests are allowed, and this wait
            // observes the same token that Dispose cancels.
            await _availableRequestsStatusReader.FollowersRequestsAllowedAsync(requestToken.PublicToken);
            return await _copyCommunicator.SendRequestAsTask<object>(subscribeRequest, requestToken.PublicToken);
        }
    }
}
