/*
 * Contract for reading the application's version as a string.
 */
namespace Mobile.Infrastructure.Application
{
    public interface IApplicationVersionProvider
    {
        string Version { get; }
    }
}
