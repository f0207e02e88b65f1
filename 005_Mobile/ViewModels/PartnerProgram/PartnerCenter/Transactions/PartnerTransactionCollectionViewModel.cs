/*
 * Lists reward transactions from the shared partner list base, sorted by ChangeBalanceDateTime
 * with the latest first. It re-announces them whenever the base reports new items.
 */
using System.Collections;
using System.Linq;
using Core.Container.Attributes;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    /// <summary>
    /// The partner's reward transactions, newest first.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(PartnerTransactionCollectionViewModel))]
    public class PartnerTransactionCollectionViewModel : PartnerListTabViewModelBase<PartnerTransactionViewModel>, IPartnerTransactionCollectionViewModel
    {
        public PartnerTransactionCollectionViewModel(PartnerProgramService partnerProgramService)
            : base(partnerProgramService, "GetPartnerTransactions", "transactions")
        {
        }

        public override string AnalyticScreenId => "Partner transactions";

        public override string Title => "Transactions";

        /// <summary>
        /// Builds a new sorted array on each read; equal timestamps keep their order in Items
        /// because the sort is stable.
        /// </summary>
        public IEnumerable Transactions => Items.OrderByDescending(t => t.ChangeBalanceDateTime).ToArray();

        protected override void OnItemsChanged()
        {
            RaisePropertyChanged(nameof(Transactions));
        }
    }
}
