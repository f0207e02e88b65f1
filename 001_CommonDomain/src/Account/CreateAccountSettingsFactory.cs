/*
 * Builds account-creation settings for demo and live accounts from GUI settings sections supplied
 * by the container. All five sections are handed to the ReadyStatusWrapper base and are also kept
 * in fields. Each Create method reads the sections' Section property at call time, so results
 * reflect whatever the sections hold when the call runs. Demo account types and leverage come from
 * the broker OAuth section when the build enables broker OAuth. Deposit currencies come from the
 * matching demo or live currency section in every case.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;

namespace Common.Domain.Account
{
	[Export(typeof(ICreateAccountSettingsFactory))]
	public class CreateAccountSettingsFactory : ReadyStatusWrapper, ICreateAccountSettingsFactory
	{
		private readonly ICreateAccountGuiSettings<CreateDemoAccountSettingsSection> _demoAccountSettings;

		private readonly ICreateAccountGuiSettings<CreateLiveAccountSettingsSection> _liveAccountSettings;

		private readonly ICreateAccountGuiSettings<LiveDepositCurrenciesSettingsSection> _liveDepositCurrenciesSettings;

		private readonly ICreateAccountGuiSettings<DemoDepositCurrenciesSettingsSection> _demoDepositCurrenciesSettings;

		private readonly ICreateAccountGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettings;

		private readonly IBuildConfiguration _buildConfiguration;

		/// <summary>
		/// The section is read on each access rather than captured in the constructor, so every
		/// call sees the section's current content.
		/// </summary>
		private CreateDemoAccountSettingsSection DemoAccountSection => _demoAccountSettings.Section;

		private CreateLiveAccountSettingsSection LiveAccountSection => _liveAccountSettings.Section;

		private BrokerOAuthSettingsSection BrokerOAuthSettings => _brokerOAuthSettings.Section;

		public CreateAccountSettingsFactory(ICreateAccountGuiSettings<CreateDemoAccountSettingsSection> demoAccountSettings, ICreateAccountGuiSettings<CreateLiveAccountSettingsSection> liveAccountSettings,
			ICreateAccountGuiSettings<LiveDepositCurrenciesSettingsSection> liveDepositCurrenciesSettings, ICreateAccountGuiSettings<DemoDepositCurrenciesSettingsSection> demoDepositCurrenciesSettings,
			ICreateAccountGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings, IBuildConfiguration buildConfiguration)
			: base(demoAccountSettings, liveAccountSettings, liveDepositCurrenciesSettings, demoDepositCurrenciesSettings, brokerOAuthSettings)
		{
			_demoAccountSettings = demoAccountSettings;
			_liveAccountSettings = liveAccountSettings;
			_liveDepositCurrenciesSettings = liveDepositCurrenciesSettings;
			_demoDepositCurrenciesSettings = demoDepositCurrenciesSettings;
			_brokerOAuthSettings = brokerOAuthSettings;
			_buildConfiguration = buildConfiguration;
		}

		public ICreateAccountSettings CreateDemoAccountSettings(string brokerName, string plantId)
		{
			IReadOnlyList<string> allowedDepositCurrencies = _demoDepositCurrenciesSettings.Section.AllowedDepositCurrencies;
			// With broker OAuth on, the in-app demo values from the OAuth section replace the
			// regular demo section's account types and leverage. The currency list is the same in
			// both branches.
			if (_buildConfiguration.IsBrokerOAuthEnabled)
			{
				return new CreateAccountSettings(brokerName, plantId, BrokerOAuthSettings.InAppDemoAccountAllowedAccountTypes, BrokerOAuthSettings.InAppDemoAccountDefaultLeverage,
					allowedDepositCurrencies);
			}
			else
			{
				return new CreateAccountSettings(brokerName, plantId, DemoAccountSection.AllowedAccountTypes, DemoAccountSection.DefaultLeverage, allowedDepositCurrencies);
			}
		}

		public ICreateAccountSettings CreateLiveAccountSettings(string brokerName, string plantId)
		{
			// The null-conditional lets the live currency section be missing. In that case
			// DepositCurrencies on the result is null, and consumers must allow for it.
			IReadOnlyList<string> allowedDepositCurrencies = _liveDepositCurrenciesSettings.Section?.AllowedDepositCurrencies;
			// Live account types and leverage always come from the live section; the OAuth build
			// flag does not affect them.
			return new CreateAccountSettings(brokerName, plantId, LiveAccountSection.AllowedAccountTypes, LiveAccountSection.DefaultLeverage, allowedDepositCurrencies);
		}
	}
}
