/*
 * Immutable analytic event that captures the full strategy filter state when it is applied. It
 * holds six option values, typed by the Roi and Filter.Options namespaces, and three decimal
 * ranges for commission rate, management fee and performance fee.
 */
using System.Runtime.Serialization;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Common.Domain.Analytic.Events.Copy
{
	[DataContract]
	public class StrategiesFilterAppliedEvent : IAnalyticEvent
	{
		/// <summary>
		/// Each range is passed as a From and To pair in that order. Every value is stored as
		/// given, and nothing checks that a From bound lies at or below its To bound.
		/// </summary>
		public StrategiesFilterAppliedEvent(
			StrategyProviderAccountType accountType,
			StrategyAge age,
			StrategyRoi roi,
			StrategyRoiPeriod roiPeriod,
			StrategyFollowersAmount followersAmount,
			StrategyFundsInManagement fundsInManagement,
			decimal commissionRateFrom,
			decimal commissionRateTo,
			decimal managementFeeFrom,
			decimal managementFeeTo,
			decimal performanceFeeFrom,
			decimal performanceFeeTo)
		{
			AccountType = accountType;
			Age = age;
			Roi = roi;
			RoiPeriod = roiPeriod;
			FollowersAmount = followersAmount;
			FundsInManagement = fundsInManagement;
			CommissionRateFrom = commissionRateFrom;
			CommissionRateTo = commissionRateTo;
			ManagementFeeFrom = managementFeeFrom;
			ManagementFeeTo = managementFeeTo;
			PerformanceFeeFrom = performanceFeeFrom;
			PerformanceFeeTo = performanceFeeTo;
		}
		
		public StrategyProviderAccountType AccountType { get; }

		public StrategyAge Age { get; }

		public StrategyRoi Roi { get; }

		public StrategyRoiPeriod RoiPeriod { get; }

		public StrategyFollowersAmount FollowersAmount { get; }

		public StrategyFundsInManagement FundsInManagement { get; }

		public decimal CommissionRateFrom { get; }
		
		public decimal CommissionRateTo { get; }
		
		public decimal ManagementFeeFrom { get; }
		
		public decimal ManagementFeeTo { get; }
		
		public decimal PerformanceFeeFrom { get; }
		
		public decimal PerformanceFeeTo { get; }
	}
}
