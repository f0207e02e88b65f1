/*
 * Turns a full version string into a shorter one.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IShortVersionStrategy
    {
        string GetShortVersion(string version);
    }
}
