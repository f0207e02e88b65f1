/*
 * Settings section named "LiveDepositCurrencies", listing the allowed deposit currency codes, USD
 * and EUR by default.
 */
using System.Collections.Generic;

namespace Core.GuiSettings.Model.AccountCreation
{
    public sealed class LiveDepositCurrenciesSettingsSection : SettingsSection
    {
        public override string SectionName => "LiveDepositCurrencies";

        public IReadOnlyList<string> AllowedDepositCurrencies { get; set; } = new[] { "USD", "EUR" };
    }
}
