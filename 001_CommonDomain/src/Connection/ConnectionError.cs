namespace Common.Domain.Connection
{
    /// <summary>
    /// The server could not be reached.
    /// </summary>
    public class ConnectionError : Error
    {
        public ConnectionError(string description) : base("CONNECTION_ERROR", description)
        {
        }
    }
}
