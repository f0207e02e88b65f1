namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// Account creation when the broker signs users in with its own OAuth page.
    /// </summary>
    public sealed class BrokerOAuthSettingsSection : SettingsSection
    {
        public override string SectionName => "BrokerOAuth";

        public AccountType InAppDemoAccountAllowedAccountTypes { get; set; } = AccountType.Hedged;

        public int InAppDemoAccountDefaultLeverage { get; set; } = 100;
    }
}
