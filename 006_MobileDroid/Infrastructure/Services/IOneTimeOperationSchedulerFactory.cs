namespace Mobile.Droid.Infrastructure.Services
{
    public interface IOneTimeOperationSchedulerFactory
    {
        /// <param name="name">Names the scheduler in the log.</param>
        IOneTimeOperationScheduler Create(string name);
    }
}
