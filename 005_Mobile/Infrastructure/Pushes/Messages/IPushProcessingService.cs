namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushProcessingService
    {
        /// <summary>Queues a received push message; called on the main thread.</summary>
        void Enqueue(PushData pushData);
    }
}
