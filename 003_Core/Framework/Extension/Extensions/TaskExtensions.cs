using System;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>Awaits the task; a cancellation gives the default value instead of an exception.</summary>
        public static async Task<T> HandleCancellation<T>(this Task<T> task)
        {
            try
            {
                return await task.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }
    }
}
