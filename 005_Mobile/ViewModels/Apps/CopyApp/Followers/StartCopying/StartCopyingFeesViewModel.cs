using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// The fees of a strategy as texts; a dash where the strategy does not tell a fee.
    /// </summary>
    public sealed class StartCopyingFeesViewModel : ViewModelBase, IStartCopyingFeesViewModel
    {
        private const string Unknown = "-";

        public StartCopyingFeesViewModel(string minInvestment = null, string performanceFee = null, string managementFee = null, string commissionRate = null)
        {
            MinInvestmentString = minInvestment ?? Unknown;
            PerformanceFeeString = performanceFee ?? Unknown;
            ManagementFeeString = managementFee ?? Unknown;
            CommissionRateString = commissionRate ?? Unknown;
        }

        public string MinInvestmentString { get; }

        public string PerformanceFeeString { get; }

        public string ManagementFeeString { get; }

        public string CommissionRateString { get; }
    }
}
