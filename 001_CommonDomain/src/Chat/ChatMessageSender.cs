namespace Common.Domain.Chat
{
    /// <summary>
    /// Who wrote a chat message.
    /// </summary>
    public enum ChatMessageSender
    {
        Trader,
        Broker
    }
}
