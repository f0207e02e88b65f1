namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    /// <summary>
    /// A referred trader and the volumes of the last 30 days, as the server gives them.
    /// </summary>
    public sealed class ReferralViewModel : IReferralViewModel
    {
        public int Login { get; set; }

        public decimal MonthlyVolumeInUsd { get; set; }

        public decimal GroupMonthlyVolumeInUsd { get; set; }
    }
}
