/*
 * Settings section named "CreateDemoAccount", holding the allowed account types (default Both) and
 * the default leverage (default 100).
 */
namespace Core.GuiSettings.Model.AccountCreation
{
    public sealed class CreateDemoAccountSettingsSection : SettingsSection
    {
        public override string SectionName => "CreateDemoAccount";

        public AccountType AllowedAccountTypes { get; set; } = AccountType.Both;

        public int DefaultLeverage { get; set; } = 100;
    }
}
