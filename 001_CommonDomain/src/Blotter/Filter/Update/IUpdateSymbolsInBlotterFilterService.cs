/*
 * Single async operation that updates the symbols in the blotter filter and returns a success
 * flag.
 */
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.Blotter.Filter.Update
{
    public interface IUpdateSymbolsInBlotterFilterService
    {
        Task<bool> UpdateSymbolsAsync(IPublicCancellationToken cancellationToken);
    }
}
