/*
 * Logged-in analytic event for an accepted order. It holds the symbol, volume, order type and
 * method name, plus the trader account object, trade direction, a closing-order flag and the
 * stop-loss and take-profit flags. Its constructor is identical to OrderSubmittedAnalyticEvent's,
 * so both can be built from the same values.
 */
using System.Runtime.Serialization;
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Analytic.Events.Trading
{
	[DataContract]
	public class OrderAcceptedAnalyticEvent : IAnalyticLoggedInEvent
	{
		/// <summary>
		/// There are four strings and three bools, all positional; for example, swapping symbolName
		/// and orderType, or hasStopLoss and hasTakeProfit, still compiles.
		/// </summary>
		public OrderAcceptedAnalyticEvent(string symbolName, decimal volume, string orderType, string methodName,
			ICIdTraderAccount account, TradeSide direction, bool isClosingOrder, bool hasStopLoss, bool hasTakeProfit)
		{
			SymbolName = symbolName;
			Volume = volume;
			OrderType = orderType;
			MethodName = methodName;
			Account = account;
			Direction = direction;
			IsClosingOrder = isClosingOrder;
			HasStopLoss = hasStopLoss;
			HasTakeProfit = hasTakeProfit;
		}
		
		public string SymbolName { get; }

		public decimal Volume { get; }

		public string OrderType { get; }

		public string MethodName { get; }
		
		public ICIdTraderAccount Account { get; }

		public TradeSide Direction { get; }

		public bool IsClosingOrder { get; }
		
		public bool HasStopLoss { get; }
		
		public bool HasTakeProfit { get; }
	}
}
