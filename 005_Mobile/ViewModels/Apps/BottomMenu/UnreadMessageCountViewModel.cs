using Common.Domain.Chat;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.ChatApp.Service;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// One count for the whole app: each message of the broker that arrives while the chat is not on screen is unread
    /// until the chat is shown or the user signs out.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IUnreadMessageCountViewModel), typeof(UnreadMessageCountViewModel))]
    public class UnreadMessageCountViewModel : ViewModelBase, IUnreadMessageCountViewModel
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly ICIdMainConnectionManager _connectionManager;
        private int _value;

        public UnreadMessageCountViewModel(IChatService chatService, ITopViewModelService topViewModelService, ICIdMainConnectionManager connectionManager)
        {
            _topViewModelService = topViewModelService;
            _connectionManager = connectionManager;
            chatService.MessageAdded += OnMessageAdded;
            _topViewModelService.CurrentTabViewModelChanged += OnCurrentTabViewModelChanged;
            _connectionManager.NotReady += OnNotReady;
        }

        public int Value
        {
            get => _value;
            private set => SetProperty(ref _value, value);
        }

        private bool IsChatShown => _topViewModelService.CurrentTabViewModel is IChatAppViewModel;

        private void OnMessageAdded(ChatMessage message)
        {
            if (message.Sender == ChatMessageSender.Broker && !IsChatShown)
            {
                Value++;
            }
        }

        /// <summary>The next user starts with none of the signed-out user's messages unread.</summary>
        private void OnNotReady()
        {
            if (_connectionManager.LoggedInUser == null)
            {
                Value = 0;
            }
        }

        private void OnCurrentTabViewModelChanged()
        {
            if (IsChatShown)
            {
                Value = 0;
            }
        }
    }
}
