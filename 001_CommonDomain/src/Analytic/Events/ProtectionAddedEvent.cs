/*
 * Immutable analytic event for adding protection to a position. It records the method, the
 * TradeSide direction and two flags for whether stop loss and take profit are set.
 */
using System.Runtime.Serialization;
using Common.Domain.Traders;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class ProtectionAddedEvent : IAnalyticEvent
	{
		/// <summary>
		/// Both protection flags are independent bools, so passing (true, false) records a stop
		/// loss without a take profit.
		/// </summary>
		public ProtectionAddedEvent(string method, TradeSide positionDirection, bool hasStopLoss, bool hasTakeProfit)
		{
			Method = method;
			PositionDirection = positionDirection;
			HasStopLoss = hasStopLoss;
			HasTakeProfit = hasTakeProfit;
		}

		public bool HasStopLoss { get; }

		public bool HasTakeProfit { get; }

		public string Method { get; }

		public TradeSide PositionDirection { get; }
	}
}
