/*
 * Applies an IPartialUpdateFilterRequest to the blotter filter, returning a success flag and
 * reporting extended ready status.
 */
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.Blotter.Filter.Update
{
    public interface IBlotterFilterPartialUpdateService : IReadyStatusProviderExtended
    {
        Task<bool> UpdateFilterAsync(IPartialUpdateFilterRequest request, IPublicCancellationToken cancellationToken);
    }
}
