/*
 * Fixed palette of logo colours, numbered 0 to 6 in declaration order.
 */
namespace Common.Domain.Broker
{
    public enum BrokerLogoColor
    {
        ColorFF375F,
        ColorBF5AF2,
        Color5E5CE6,
        Color0A84FF,
        Color32D74B,
        ColorFF9F0A,
        Color8E8E93,
    }
}
