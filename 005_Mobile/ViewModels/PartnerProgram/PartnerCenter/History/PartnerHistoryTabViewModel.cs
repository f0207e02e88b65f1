/*
 * Lists deals from the shared partner list base, sorted by ExecutionTime with the newest first. It
 * tells the view to re-read them whenever the base reports new items.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    /// <summary>
    /// The referrals' rewarded deals, newest first.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(PartnerHistoryTabViewModel))]
    public class PartnerHistoryTabViewModel : PartnerListTabViewModelBase<PartnerDealViewModel>, IPartnerHistoryTabViewModel
    {
        public PartnerHistoryTabViewModel(PartnerProgramService partnerProgramService)
            : base(partnerProgramService, "GetPartnerDeals", "deals")
        {
        }

        public override string AnalyticScreenId => "Partner history";

        public override string Title => "History";

        public string DealExecutionTimeColumnHeader => "Time";

        /// <summary>
        /// Builds a fresh sorted array on every read; the sort is stable, so deals with equal times
        /// keep their order in Items.
        /// </summary>
        public IReadOnlyList<IPartnerDealViewModel> Deals => Items.OrderByDescending(d => d.ExecutionTime).ToArray();

        protected override void OnItemsChanged()
        {
            RaisePropertyChanged(nameof(Deals));
        }
    }
}
