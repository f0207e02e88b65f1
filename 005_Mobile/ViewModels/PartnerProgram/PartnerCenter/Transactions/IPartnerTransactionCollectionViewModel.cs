/*
 * Exposes the partner's transactions as an untyped sequence for binding.
 */
using System.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    public interface IPartnerTransactionCollectionViewModel
    {
        IEnumerable Transactions { get; }
    }
}
