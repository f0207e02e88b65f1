/*
 * Loads broker configurations from a file and returns them together with a collection of error
 * strings, and stores a JSON string; loading is cancellable, storing is not.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.BrokerConfiguration;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Application.Configuration
{
    public interface IBrokerConfigurationFileService
    {
        Task<(IReadOnlyCollection<IBrokerConfiguration> Configs, IReadOnlyCollection<string> Errors)>
            LoadFromFileAsync(IPublicCancellationToken publicCancellationToken);

        Task StoreAsync(string json);
    }
}
