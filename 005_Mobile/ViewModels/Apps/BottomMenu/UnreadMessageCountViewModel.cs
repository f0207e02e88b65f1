using Common.Domain.Chat;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.ChatApp.Service;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// One count for the whole app: each message of the broker that arrives while the chat is not on screen is unread
    /// until the chat is shown.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IUnreadMessageCountViewModel), typeof(UnreadMessageCountViewModel))]
    public class UnreadMessageCountViewModel : ViewModelBase, IUnreadMessageCountViewModel
    {
        private readonly ITopViewModelService _topViewModelService;
        private int _value;

        public UnreadMessageCountViewModel(IChatService chatService, ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            chatService.MessageAdded += OnMessageAdded;
            _topViewModelService.CurrentTabViewModelChanged += OnCurrentTabViewModelChanged;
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

        private void OnCurrentTabViewModelChanged()
        {
            if (IsChatShown)
            {
                Value = 0;
            }
        }
    }
}
