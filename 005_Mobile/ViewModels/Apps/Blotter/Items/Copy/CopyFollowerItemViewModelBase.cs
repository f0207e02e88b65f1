using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// An event of a follower of the user's strategy: who, which strategy, its return and the funds
    /// that copy it.
    /// </summary>
    public abstract class CopyFollowerItemViewModelBase : BlotterItemViewModelBase, ICopyFollowerItemViewModel
    {
        private readonly ICIdTraderAccount _account;

        protected CopyFollowerItemViewModelBase(IBlotterItem item, ICIdTraderAccount account, string strategyProviderName, IReadOnlyList<Roi> rois,
            string followerNickname, decimal totalLiveInvestedFunds, decimal allTimeTwroiRate, EnvironmentType followerEnvironmentType)
            : base(item, strategyProviderName)
        {
            _account = account;
            Rois = rois;
            InvestorNickname = followerNickname;
            TotalLiveInvestedFunds = Format(totalLiveInvestedFunds);
            AllTimeTwroiRate = allTimeTwroiRate;
            FollowerEnvironmentType = followerEnvironmentType;
        }

        public EnvironmentType EnvironmentType => _account?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;

        public EnvironmentType FollowerEnvironmentType { get; }

        public decimal? AllTimeTwroiRate { get; }

        public IReadOnlyList<Roi> Rois { get; }

        public string InvestorNickname { get; }

        public string TotalLiveInvestedFunds { get; }

        /// <summary>Opening the strategy needs a way to find it by its id, which the domain has not yet.</summary>
        public IMobileCommand ShowDetailsCommand { get; } = new MobileCommand(null);

        protected static string FormatAmount(decimal amount, int digits, string currency)
        {
            return $"{Format(amount, digits)} {currency}";
        }
    }
}
