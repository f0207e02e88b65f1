/*
 * Holds the immutable settings used to create an account: broker, plant, allowed account types,
 * default leverage and deposit currencies. CreateAccountSettingsFactory fills it from GUI settings
 * sections.
 */
using System.Collections.Generic;
using Core.GuiSettings.Model.AccountCreation;

namespace Common.Domain.Account
{
	public class CreateAccountSettings : ICreateAccountSettings
	{
		public CreateAccountSettings(string brokerName, string plantId, Core.GuiSettings.Model.AccountCreation.AccountType allowedAccountTypes, int defaultLeverage, IReadOnlyList<string> depositCurrencies)
		{
			BrokerName = brokerName;
			PlantId = plantId;
			AllowedAccountTypes = allowedAccountTypes;
			DefaultLeverage = defaultLeverage;
			DepositCurrencies = depositCurrencies;
		}

		public string BrokerName { get; }
		public string PlantId { get; }
		/// <summary>
		/// This value can combine types; for example, Both is expanded by ToAccountArrangementTypes
		/// into hedging and netting.
		/// </summary>
		public Core.GuiSettings.Model.AccountCreation.AccountType AllowedAccountTypes { get; }
		public int DefaultLeverage { get; }
		/// <summary>
		/// This is null for live settings when the live deposit-currency section is absent.
		/// </summary>
		public IReadOnlyList<string> DepositCurrencies { get; }
	}
}
