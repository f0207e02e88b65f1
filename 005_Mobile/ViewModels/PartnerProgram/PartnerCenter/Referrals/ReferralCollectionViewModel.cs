/*
 * Shows the referral items loaded by the shared partner list base, plus two sums over them.
 * Whenever the base reports new items, the list and both totals are re-announced together, because
 * the totals come from that same list.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    /// <summary>
    /// The partner's referrals with their 30-day volumes and the totals below them.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ReferralCollectionViewModel))]
    public class ReferralCollectionViewModel : PartnerListTabViewModelBase<ReferralViewModel>, IReferralCollectionViewModel
    {
        public ReferralCollectionViewModel(PartnerProgramService partnerProgramService)
            : base(partnerProgramService, "GetReferrals", "referrals")
        {
        }

        public override string AnalyticScreenId => "Referrals";

        public override string Title => "Referrals";

        public IReadOnlyList<IReferralViewModel> Referrals => Items;

        /// <summary>
        /// Summed on every read; an empty list gives 0, and two referrals with 1200 and 300 give
        /// 1500.
        /// </summary>
        public decimal TotalMonthlyVolumeInUsd => Items.Sum(r => r.MonthlyVolumeInUsd);

        public decimal TotalGroupMonthlyVolumeInUsd => Items.Sum(r => r.GroupMonthlyVolumeInUsd);

        protected override void OnItemsChanged()
        {
            RaisePropertyChanged(nameof(Referrals));
            RaisePropertyChanged(nameof(TotalMonthlyVolumeInUsd));
            RaisePropertyChanged(nameof(TotalGroupMonthlyVolumeInUsd));
        }
    }
}
