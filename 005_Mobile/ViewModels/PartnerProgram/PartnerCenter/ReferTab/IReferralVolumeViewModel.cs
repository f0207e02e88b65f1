/*
 * A titled volume figure for display.
 */
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferralVolumeViewModel
    {
        string Title { get; }

        decimal Volume { get; }
    }
}
