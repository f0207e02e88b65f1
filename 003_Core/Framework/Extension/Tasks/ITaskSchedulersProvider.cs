using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
    public interface ITaskSchedulersProvider
    {
        /// <summary>Runs work on the thread pool.</summary>
        TaskScheduler ThreadPool { get; }
    }
}
