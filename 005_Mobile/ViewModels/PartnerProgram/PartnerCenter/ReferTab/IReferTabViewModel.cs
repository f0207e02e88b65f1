/*
 * Exposes the refer tab's two panels, the share link and the partnership request, for binding.
 */
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferTabViewModel
    {
        ReferralShareLinkViewModel ReferralShareLinkViewModel { get; }

        BecomePartnerViewModel BecomePartnerViewModel { get; }
    }
}
