/*
 * Exposes the partner's referrals as a read-only list for binding.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    public interface IReferralCollectionViewModel
    {
        IReadOnlyList<IReferralViewModel> Referrals { get; }
    }
}
