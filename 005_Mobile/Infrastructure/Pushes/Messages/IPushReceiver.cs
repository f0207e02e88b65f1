namespace Mobile.Infrastructure.Pushes.Messages
{
    /// <summary>
    /// Takes the push messages the platform delivers.
    /// </summary>
    public interface IPushReceiver
    {
    }
}
