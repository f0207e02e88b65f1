/*
 * Demo account-creation request: the shared parameters plus a deposit amount, which only demo
 * requests carry. In the constructor, deposit comes before brokerName.
 */
namespace Common.Domain.Account.Params
{
	public class CreateDemoAccountParameters : CreateAccountParameters
	{
		public decimal Deposit { get; }

		public CreateDemoAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType,
			bool isSwapFree, long? groupId, decimal deposit, string brokerName, string plantId)
			: base(currency, leverage, accountArrangementType, isSwapFree, groupId, brokerName, plantId)
		{
			Deposit = deposit;
		}
	}
}
