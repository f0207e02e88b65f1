/*
 * Returns a new OneTimeOperationScheduler for the given name on each call, with nothing cached.
 */
namespace Mobile.Droid.Infrastructure.Services
{
    public class OneTimeOperationSchedulerFactory : IOneTimeOperationSchedulerFactory
    {
        public IOneTimeOperationScheduler Create(string name)
        {
            return new OneTimeOperationScheduler(name);
        }
    }
}
