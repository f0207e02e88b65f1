using System;
using Common.Domain.Chat;
using Common.Domain.CId.Authentication;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Apps.ChatApp.Service;
using Mobile.ViewModels.Services.Navigation;
using NSubstitute;
using NSubstitute.ReturnsExtensions;
using Xunit;

namespace Mobile.Tests
{
    public class ChatTests
    {
        [Fact]
        public void ASignOutLeavesNoMessageUnread()
        {
            var chatService = Substitute.For<IChatService>();
            var connectionManager = Substitute.For<ICIdMainConnectionManager>();
            var unread = new UnreadMessageCountViewModel(chatService, Substitute.For<ITopViewModelService>(), connectionManager);

            chatService.MessageAdded += Raise.Event<Action<ChatMessage>>(new ChatMessage(ChatMessageSender.Broker, "Elronex", "Welcome", DateTime.UtcNow, null));
            Assert.Equal(1, unread.Value);
            connectionManager.LoggedInUser.ReturnsNull();
            connectionManager.NotReady += Raise.Event<Action>();

            Assert.Equal(0, unread.Value);
        }
    }
}
