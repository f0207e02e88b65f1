/*
 * Settings section named "CreateLiveAccount", holding the allowed account types (default Both) and
 * the default leverage (default 100).
 */
namespace Core.GuiSettings.Model.AccountCreation
{
    public sealed class CreateLiveAccountSettingsSection : SettingsSection
    {
        public override string SectionName => "CreateLiveAccount";

        public AccountType AllowedAccountTypes { get; set; } = AccountType.Both;

        public int DefaultLeverage { get; set; } = 100;
    }
}
