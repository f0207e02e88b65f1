/*
 * Supplies the default scheduler, which queues work to the thread pool.
 */
using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
    public sealed class TaskSchedulersProvider : ITaskSchedulersProvider
    {
        public TaskScheduler ThreadPool => TaskScheduler.Default;
    }
}
