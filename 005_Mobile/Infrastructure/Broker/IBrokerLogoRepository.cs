namespace Mobile.Infrastructure.Broker
{
    /// <summary>
    /// The broker logos shown on the main screen.
    /// </summary>
    public interface IBrokerLogoRepository
    {
    }
}
