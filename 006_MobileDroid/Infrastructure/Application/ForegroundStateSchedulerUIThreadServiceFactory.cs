/*
 * Android class for the IForegroundStateSchedulerUIThreadServiceFactory contract, with no members
 * of its own.
 */
namespace Mobile.Droid.Infrastructure.Application
{
    public class ForegroundStateSchedulerUIThreadServiceFactory : IForegroundStateSchedulerUIThreadServiceFactory
    {
    }
}
