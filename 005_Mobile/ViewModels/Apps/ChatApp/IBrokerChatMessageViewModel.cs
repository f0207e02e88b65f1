/*
 * Declares the broker's name as the one thing a broker message row adds to a chat message.
 */
namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IBrokerChatMessageViewModel : IChatMessageViewModel
    {
        string BrokerName { get; }
    }
}
