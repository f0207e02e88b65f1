using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    /// <summary>
    /// A referral's deal that earned the partner a reward, as the server gives it.
    /// </summary>
    public sealed class PartnerDealViewModel : IPartnerDealViewModel
    {
        public DateTime ExecutionTime { get; set; }

        public long Account { get; set; }

        public decimal Volume { get; set; }

        public decimal Reward { get; set; }

        public string SymbolName { get; set; }
    }
}
