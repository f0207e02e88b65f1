/*
 * Single async operation that updates the accounts in the blotter filter and returns a success
 * flag.
 */
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.Blotter.Filter.Update
{
    public interface IUpdateAccountsInBlotterFilterService
    {
        Task<bool> UpdateAccountsAsync(IPublicCancellationToken cancellationToken);
    }
}
