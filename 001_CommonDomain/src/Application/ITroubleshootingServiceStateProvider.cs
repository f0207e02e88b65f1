/*
 * Returns the current IServiceState for troubleshooting.
 */
namespace Common.Domain.Application
{
    public interface ITroubleshootingServiceStateProvider
    {
        IServiceState GetState();
    }
}
