using System;
using System.Threading.Tasks;

namespace Common.Domain.Extensions
{
    public static class NullableTaskExtensions
    {
        /// <summary>Awaits the task; a cancellation gives null instead of an exception.</summary>
        public static async Task<T> HandleCancellationForNullable<T>(this Task<T> task) where T : class
        {
            try
            {
                return await task.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }
    }
}
