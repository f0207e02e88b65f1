/*
 * Settings section named "DemoDepositCurrencies", listing the allowed deposit currency codes, USD
 * and EUR by default.
 */
using System.Collections.Generic;

namespace Core.GuiSettings.Model.AccountCreation
{
    public sealed class DemoDepositCurrenciesSettingsSection : SettingsSection
    {
        public override string SectionName => "DemoDepositCurrencies";

        public IReadOnlyList<string> AllowedDepositCurrencies { get; set; } = new[] { "USD", "EUR" };
    }
}
