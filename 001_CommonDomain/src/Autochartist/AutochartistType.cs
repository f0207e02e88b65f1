/*
 * Three pattern kinds: channel, Fibonacci and key level.
 */
namespace Common.Domain.Autochartist
{
    public enum AutochartistType
    {
        Channel,
        Fibonacci,
        KeyLevel
    }
}
