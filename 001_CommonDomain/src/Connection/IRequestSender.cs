namespace Common.Domain.Connection
{
    public interface IRequestSender
    {
        /// <summary>
        /// Sends without waiting for an answer.
        /// </summary>
        void SendRequest(object request);
    }
}
