/*
 * A service state identified by a Name; ITroubleshootingServiceStateProvider returns one.
 */
namespace Common.Domain.Application
{
    public interface IServiceState
    {
        string Name { get; }
    }
}
