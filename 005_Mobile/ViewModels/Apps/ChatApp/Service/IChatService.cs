using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.ChatApp.Service
{
    /// <summary>
    /// The chat of the signed-in trader with the broker: the messages so far, new ones as they come,
    /// and sending (null on success, otherwise the error).
    /// </summary>
    public interface IChatService : ILoadingStatusProvider
    {
        IReadOnlyList<ChatMessage> Messages { get; }

        event Action<ChatMessage> MessageAdded;

        Task<Error> SendAsync(string text, ChatAttachment attachment, IPublicCancellationToken cancellationToken);
    }
}
