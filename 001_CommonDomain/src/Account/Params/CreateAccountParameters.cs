/*
 * Holds the immutable inputs that demo and live account-creation requests share. Subclasses add
 * their environment-specific fields and pass the rest through this protected constructor.
 */
namespace Common.Domain.Account.Params
{
	public abstract class CreateAccountParameters
	{
		protected CreateAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree, long? groupId, string brokerName, string plantId)
		{
			Currency = currency;
			Leverage = leverage;
			AccountArrangementType = accountArrangementType;
			IsSwapFree = isSwapFree;
			GroupId = groupId;
			BrokerName = brokerName;
			PlantId = plantId;
		}
        
		public string BrokerName { get; }

		public string PlantId { get; }

		public string Currency { get; }

		public decimal Leverage { get; }

		public AccountArrangementType AccountArrangementType { get; }

		public bool IsSwapFree { get; }

		/// <summary>
		/// Nullable, so a request can leave the group unspecified.
		/// </summary>
		public long? GroupId { get; }
	}
}
