namespace Common.Domain.Broker
{
    /// <summary>
    /// Logo of a broker without an image: the first letter of its title on one of the logo
    /// colours.
    /// </summary>
    public sealed class ColoredLetterBrokerLogo : IBrokerLogo
    {
        public ColoredLetterBrokerLogo(string brokerTitle, BrokerLogoColor color)
        {
            Letter = string.IsNullOrEmpty(brokerTitle) ? string.Empty : brokerTitle.Substring(0, 1).ToUpperInvariant();
            Color = color;
        }

        public string Letter { get; }

        public BrokerLogoColor Color { get; }
    }
}
