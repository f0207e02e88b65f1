/*
 * One referral's login, with its own and its group's monthly volumes in USD.
 */
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    public interface IReferralViewModel
    {
        int Login { get; }

        decimal MonthlyVolumeInUsd { get; }

        decimal GroupMonthlyVolumeInUsd { get; }
    }
}
