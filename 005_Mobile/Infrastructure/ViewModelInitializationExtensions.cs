using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure
{
    public static class ViewModelInitializationExtensions
    {
        /// <summary>
        /// Waits until a view model that initializes itself asynchronously is ready (starting its
        /// initialization when nobody has); other objects are ready at once.
        /// </summary>
        public static async Task AwaitInitializationIfNeededAsync(this object viewModel, IPublicCancellationToken cancellationToken)
        {
            switch (viewModel)
            {
                case IAsyncInitializationObject initializationObject when !initializationObject.IsInitialized:
                    await initializationObject.Initialize(cancellationToken);
                    break;
                case IAsyncInitialization initialization when initialization.Initialization != null:
                    await initialization.Initialization;
                    break;
            }
        }
    }
}
