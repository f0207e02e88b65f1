namespace Common.Domain.Broker
{
    /// <summary>
    /// A broker's logo: the platform's image (a bitmap on Android) when the broker has one,
    /// otherwise its initials on a colour.
    /// </summary>
    public interface IBrokerLogo
    {
        object PlatformImage { get; }

        string Initials { get; }

        BrokerLogoColor Color { get; }
    }
}
